/*
 * Scrolls a UITexture's UV rectangle so its texture appears to move, adding scroll speed times
 * frame time to the x and y offsets each frame. Without a UITexture the component disables itself
 * in Awake; on disable the offsets go back to zero.
 */
using UnityEngine;

public class UIEffectUV : EffectTool
{
    private Rect _uvRect;

    public float scrollSpeedX;
    public float scrollSpeedY;

    private float _scrollSpeedX;
    private float _scrollSpeedY;

    public UIEffectUV()
    {
    }

    public override void restart()
    {
        _scrollSpeedX = _scrollSpeedY = 0;
    }

    private void Awake()
    {
        if (this.GetComponent<UITexture>() == null)
        {
            this.enabled = false;
            return;
        }
        // Width and height stay as read here; only x and y are overwritten later.
        _uvRect = this.GetComponent<UITexture>().uvRect;
    }

    private void OnDisable()
    {
        _scrollSpeedX = _scrollSpeedY = 0;
        // Writing zeroed offsets back shows the texture unscrolled when the object is next
        // enabled.
        _uvRect.x = _scrollSpeedX;
        _uvRect.y = _scrollSpeedY;
        this.GetComponent<UITexture>().uvRect = _uvRect;
    }

    private void Update()
    {
        float deltaTime = Time.deltaTime;
        _scrollSpeedX += deltaTime * scrollSpeedX;
        _scrollSpeedY += deltaTime * scrollSpeedY;

        // Once an offset passes ±10 it is pulled back by 10, a whole number of texture repeats, so
        // the value stays small; 10.2 becomes 0.2.
        _scrollSpeedX = Mathf.Abs(_scrollSpeedX) > 10 ? 
            _scrollSpeedX - 10 * Mathf.Sign(_scrollSpeedX) : _scrollSpeedX;
        _scrollSpeedY = Mathf.Abs(_scrollSpeedY) > 10 ? 
            _scrollSpeedY - 10 * Mathf.Sign(_scrollSpeedY) : _scrollSpeedY;

        _uvRect.x = _scrollSpeedX;
        _uvRect.y = _scrollSpeedY;
        this.GetComponent<UITexture>().uvRect = _uvRect;
    }
}
