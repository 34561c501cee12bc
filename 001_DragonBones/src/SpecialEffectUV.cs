/*
 * Scrolls the shared material's texture offset in bursts separated by pauses of coldTime seconds.
 * Each burst ends once the Y offset passes 1 in magnitude: the pause timer restarts and the
 * offsets wrap by 1. The Y value is drawn shifted by 0.5.
 */
using UnityEngine;



public class SpecialEffectUV : EffectTool
{
    private Material _mainMaterial;
    public float scrollSpeedX;
    public float scrollSpeedY;
    private float _scrollSpeedX;
    private float _scrollSpeedY;
    public float coldTime;
    /// <summary>
    /// Time.time at which the current pause began; Update scrolls only once more than coldTime
    /// seconds have passed since then.
    /// </summary>
    float elapsedColdTime;

    public override void restart()
    {
        _scrollSpeedX = _scrollSpeedY = 0;
    }

    void Awake()
    {
        // Starting the clock here makes the first scroll wait coldTime seconds after Awake.
        elapsedColdTime = Time.time;
        if (GetComponent<Renderer>() == null || GetComponent<Renderer>().sharedMaterial == null || GetComponent<Renderer>().sharedMaterial.mainTexture == null)
        {
            enabled = false;
           
        }
        else
        {
            _mainMaterial = GetComponent<Renderer>().sharedMaterial;
        }
    }

    void OnDisable()
    {
        // Zero is written without the 0.5 Y shift that Update applies.
        _scrollSpeedX = _scrollSpeedY = 0;

        if (_mainMaterial != null)
        {
            _mainMaterial.mainTextureOffset = new Vector2(_scrollSpeedX, _scrollSpeedY);
        }
    }

    void Update()
    {
        // During a pause nothing is written, so the material keeps its last offset.
        if (Time.time - elapsedColdTime > coldTime)
        {
            if (_mainMaterial == null)
            {
                _mainMaterial = GetComponent<Renderer>().sharedMaterial;
            }

            if (_mainMaterial != null)
            {
                var dt = Time.deltaTime;
                _scrollSpeedX += dt * scrollSpeedX;
                _scrollSpeedY += dt * scrollSpeedY;

                // Checked before wrapping so the burst ends exactly when Y crosses 1; with
                // scrollSpeedY at zero this never happens, and scrolling runs on after the first
                // wait.
                if (Mathf.Abs(_scrollSpeedY) > 1)
                {
                    elapsedColdTime = Time.time;
                }

                // For example, a Y of 1.02 becomes 0.02 and is drawn at 0.52.
                _scrollSpeedX = Mathf.Abs(_scrollSpeedX) > 1 ? _scrollSpeedX - 1 * Mathf.Sign(_scrollSpeedX) : _scrollSpeedX;
                _scrollSpeedY = Mathf.Abs(_scrollSpeedY) > 1 ? _scrollSpeedY - 1 * Mathf.Sign(_scrollSpeedY) : _scrollSpeedY;

                _mainMaterial.mainTextureOffset = new Vector2(_scrollSpeedX, _scrollSpeedY + .5f);
            }
        }
    }
}
