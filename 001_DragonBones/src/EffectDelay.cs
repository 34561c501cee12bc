/*
 * Keeps every child object hidden until delayTime seconds pass, then shows them all once. Enabling
 * the object calls restart, which reloads the countdown and hides the children. Update subtracts
 * frame time until the countdown reaches zero and sets _done.
 */
using UnityEngine;

public class EffectDelay : EffectTool
{
    public float delayTime;

    private float _timer;
    private bool _done;

    public EffectDelay()
    {
    }

    public override void restart()
    {
        _timer = delayTime;
        active = true;
        _done = false;
        setChildActive(false);
    }

    public override void stop()
    {
        active = false;
    }

    private void setChildActive(bool value)
    {
        for (int i = 0, l = this.transform.childCount; i < l; ++i)
        {
            Transform child = this.transform.GetChild(i);
            if (child != null)
            {
                child.gameObject.SetActive(value);
            }
        }
    }

    private void OnEnable()
    {
        restart();
    }

    private void Update()
    {
        if (_done == false)
        {
            _timer -= Time.deltaTime;
            // With delayTime 0.5 at 60 frames per second, children appear after about 30 frames; a
            // delayTime of zero or less shows them on the first frame.
            if (_timer <= 0)
            {
                setChildActive(true);
                _done = true;
            }
        }
    }
}
