/*
 * Scrolls the renderer's shared material texture offset each frame at the configured per-second
 * speeds. Each offset wraps by 10 once it passes 10 in magnitude. Disabling the component writes a
 * zero offset back, and restart zeroes the accumulated offsets.
 */
using UnityEngine;

public class EffectUV : EffectTool {
    private Material _mainMaterial;
    public float scrollSpeedX;
    public float scrollSpeedY;
    /// <summary>
    /// Accumulated offsets that are written to the material; the public scroll speeds above are the
    /// per-second rates added to them.
    /// </summary>
    private float _scrollSpeedX;
    private float _scrollSpeedY;
	
	public override void restart() {
		_scrollSpeedX = _scrollSpeedY = 0;
	}
	
	/// <summary>
	/// Disables the component when there is no renderer, material or main texture, so Update does
	/// not run in that case.
	/// </summary>
	void Awake () {
        if (GetComponent<Renderer>() == null || GetComponent<Renderer>().sharedMaterial == null || GetComponent<Renderer>().sharedMaterial.mainTexture == null) {
            enabled = false;
		}
		else {
            _mainMaterial = GetComponent<Renderer>().sharedMaterial;
		}
	}
	
	void OnDisable () {
        // The offset lives on the shared material, which every renderer using it sees, so it is
        // put back to zero here.
        _scrollSpeedX = _scrollSpeedY = 0;
		
        if (_mainMaterial != null) {
            _mainMaterial.mainTextureOffset = new Vector2(_scrollSpeedX, _scrollSpeedY);
        }
	}
	
	void Update ()
    {
            if (_mainMaterial == null) {
                _mainMaterial = GetComponent<Renderer>().sharedMaterial;
        }

            if (_mainMaterial != null) {
                var dt = Time.deltaTime;
                _scrollSpeedX += dt * scrollSpeedX;
                _scrollSpeedY += dt * scrollSpeedY;

                // Past 10 in magnitude an offset is pulled back by 10 toward zero, keeping the
                // value small; for example 10.3 becomes 0.3.
                _scrollSpeedX = Mathf.Abs(_scrollSpeedX) > 10 ? _scrollSpeedX - 10 * Mathf.Sign(_scrollSpeedX) : _scrollSpeedX;
                _scrollSpeedY = Mathf.Abs(_scrollSpeedY) > 10 ? _scrollSpeedY - 10 * Mathf.Sign(_scrollSpeedY) : _scrollSpeedY;

                _mainMaterial.mainTextureOffset = new Vector2(_scrollSpeedX, _scrollSpeedY);
            }
	}
}
