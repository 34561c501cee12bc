/*
 * On Awake, compares the screen's aspect ratio with the 960x640 design ratio. For narrower
 * screens, it raises the orthographic size of the attached camera so the design width still fits.
 */
using UnityEngine;

[RequireComponent(typeof(UICamera))]
public class UICameraAdjustor : MonoBehaviour {
	
	//手机设备的分辨率
	private float device_width;
	private float device_height;
	
	//我们的游戏UI设计是按照什么样的分辨率设计的，使用iPhone4的分辨率
	private float standard_width = 960f;
	private float standard_height = 640f;
	
	void Awake () {
		device_width = Screen.width;
		device_height = Screen.height;
		
		SetCameraSize();
	}
	
	//根据手机设备的分辨率重新设置摄像机的大小
	private void SetCameraSize(){
		float adjust_height = 0;
		
		float ratio_standard = standard_width/standard_height;
		float ratio_device = device_width/device_height;
		
		if (ratio_device < ratio_standard) {
            // For example, a 4:3 screen gives 1.5 / 1.333 = 1.125. Screens as wide as the design
            // ratio or wider leave the size unchanged.
            adjust_height = ratio_standard / ratio_device;
            GetComponent<Camera>().orthographicSize = adjust_height;
        }
	}
}
