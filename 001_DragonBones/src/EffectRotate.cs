/*
 * Spins the object each frame while active, by rotateSpeedX, Y and Z degrees per second.
 */
using UnityEngine;

public class EffectRotate : EffectTool
{
    public float rotateSpeedX;
    public float rotateSpeedY;
    public float rotateSpeedZ;
    public bool worldSpace;

    public EffectRotate()
    {
    }
    
    public override void restart()
    {
        active = true;
    }

    private void Update()
    {
        if (active)
        {
            // Scaling by frame time keeps the spin per second the same at any frame rate.
            float deltaTime = Time.deltaTime;
            this.transform.Rotate(deltaTime * rotateSpeedX, deltaTime * rotateSpeedY, deltaTime * rotateSpeedZ,
                worldSpace ? Space.World : Space.Self);
        }
    }
}
