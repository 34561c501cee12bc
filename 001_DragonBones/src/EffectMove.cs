/*
 * Moves the object at a constant speed per second while active, along its own axes or world axes.
 */
using UnityEngine;

public class EffectMove : EffectTool
{
    public bool local;
    public Vector3 speed;
    private Vector3 _localPos;

    public EffectMove()
    {
    }
    
    public override void restart()
    {
        active = true;
        // Snaps back to the local position recorded in Awake, so each restart replays the same
        // path.
        this.transform.localPosition = _localPos;
    }

    private void Awake()
    {
        _localPos = this.transform.localPosition;
    }

    private void Update()
    {
        if (!active)
        {
            return;
        }
        if (local)
        {
            this.transform.Translate(speed * Time.deltaTime, Space.Self);
        }
        else
        {
            this.transform.Translate(speed * Time.deltaTime, Space.World);
        }
    }
}
