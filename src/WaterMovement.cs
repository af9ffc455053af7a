/*
 * Scrolls the object's material texture diagonally over time and applies a uniform tiling each
 * frame, for moving water.
 */
using UnityEngine;

[System.Serializable]
public class WaterMovement : MonoBehaviour
{
    public float speed;
    public float alpha;
    public float waveScale;

    public WaterMovement()
    {
        speed = 0.7F;
        alpha = 0.5F;
        waveScale = 3;
    }

    public virtual void Update()
    {
        // PingPong bounces time times speed between 0 and 100, so the offset rises to 15 and back;
        // at speed 0.7, ten seconds give 1.05.
        var moveAmount = Mathf.PingPong(Time.time * speed, 100.0F) * 0.15F;
        gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(moveAmount, moveAmount);
        // wave scale
        gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(waveScale, waveScale);
    }

    public virtual void Main()
    {
    }
}
