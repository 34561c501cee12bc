/*
 * UITexture variant whose IsNotCaculate override always returns true.
 */
using UnityEngine;

//编辑模式下UITexture强制每次修改纹理都会计算大小，严重影响编辑器性能，运行时不会，这样纯粹是为了方便调UI
public class UINotCaculateSizeTexture : UITexture
{
    public override bool IsNotCaculate()
    {
        return true;
    }
}
