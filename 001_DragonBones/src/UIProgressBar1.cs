/*
 * Scales the bar by currentValue/maxValue and shows the caller's text; Awake fetches both widgets
 * through PropsProxy.
 */
using UnityEngine;

public class UIProgressBar1 : MonoBehaviour {
	private UISprite bar;
	private UILabel barLable;
	
	void Awake(){//UI 拽的进来的 ：  缩放 , 文本
		PropsProxy propsProxy = GetComponent<PropsProxy>();
		bar      = propsProxy.Get<UISprite>("bar");
		barLable = propsProxy.Get<UILabel>("barLable");
	}

	//外部接口  调用该接口改
	public void UpdateBar(uint currentValue, uint maxValue , string content){
		// 30 of 120 scales x and y to 0.25.
		bar.transform.localScale = new Vector3( currentValue / (float)maxValue ,currentValue / (float)maxValue ,1);
		barLable.text = content;
	}
}
