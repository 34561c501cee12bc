/*
 * Covers everything outside a world-space window rectangle with four almost invisible sprites that
 * carry box colliders. The left and right pieces span the full screen height, and the top and
 * bottom pieces span only the window width. GenSkin builds the pieces and must run before
 * SetWindow, SetLayer, SetSortId or Destroy, since they all use the objects it stores. SetWindow
 * can be called again to re-lay the pieces for a new window or camera view.
 */
using UnityEngine;

namespace Game
{
    class Mask
    {
        private GameObject m_SkinL;
        private GameObject m_SkinR;
        private GameObject m_SkinT;
        private GameObject m_SkinB;

        private SpriteRenderer m_RdrL;
        private SpriteRenderer m_RdrR;
        private SpriteRenderer m_RdrT;
        private SpriteRenderer m_RdrB;

        /// <summary>
        /// 生成皮肤(窗口外)
        /// </summary>
        /// <param name="window"></param>
        public void GenSkin(Rect window)
        {
            // 生成纹理
            Texture2D txt = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            // Alpha 0.001 leaves the pieces practically invisible. A single texture and sprite are
            // shared by all four pieces.
            Color oColor = new Color(0.0f, 0.0f, 0.0f, 0.001f);
            txt.SetPixel(0, 0, oColor);
            txt.Apply(false);

            // A pivot of Vector2.zero with 1 pixel per unit makes the sprite one world unit
            // square, anchored at its lower-left corner. Each piece's position is therefore its
            // bottom-left corner, and its localScale is its world size.
            Sprite spt = Sprite.Create(txt, new Rect(0, 0, 1, 1), Vector2.zero, 1);

            // 生成左边皮肤
            m_SkinL = new GameObject();
            m_RdrL = m_SkinL.AddComponent<SpriteRenderer>();
            m_RdrL.sprite = spt;
            // 生成右边皮肤
            m_SkinR = new GameObject();
            m_RdrR = m_SkinR.AddComponent<SpriteRenderer>();
            m_RdrR.sprite = spt;
            // 生成上边皮肤
            m_SkinT = new GameObject();
            m_RdrT = m_SkinT.AddComponent<SpriteRenderer>();
            m_RdrT.sprite = spt;
            // 生成下边皮肤
            m_SkinB = new GameObject();
            m_RdrB = m_SkinB.AddComponent<SpriteRenderer>();
            m_RdrB.sprite = spt;

            // Each BoxCollider2D fits the 1x1 sprite in local space, so the scale set here
            // stretches it over the same area as the visible piece.
            SetWindow(window);

            m_SkinL.AddComponent<BoxCollider2D>();
            m_SkinR.AddComponent<BoxCollider2D>();
            m_SkinT.AddComponent<BoxCollider2D>();
            m_SkinB.AddComponent<BoxCollider2D>();

            m_SkinL.name = "mask_skin_L";
            m_SkinR.name = "mask_skin_R";
            m_SkinT.name = "mask_skin_T";
            m_SkinB.name = "mask_skin_B";
        }
        /// <summary>
        /// 设置窗口大小
        /// </summary>
        /// <param name="window"></param>
        public void SetWindow(Rect window)
        {
            // 获取屏幕左下角与右上角的3D坐标
            Vector3 vLeftBotton = Camera.main.ScreenToWorldPoint(Vector3.zero);
            // Example: with the view spanning (-5,-3) to (5,3) and window x=-2, y=-1, w=4, h=2,
            // left sits at (-5,-3) with scale (3,6). Right sits at (2,-3) with scale (3,6), top at
            // (-2,1) with scale (4,2), and bottom at (-2,-3) with scale (4,2).
            Vector3 vRightTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

            // 左边皮肤
            m_SkinL.transform.position = new Vector3(vLeftBotton.x, vLeftBotton.y, 0);
            // The window rect is compared directly with world points, so it must be given in world
            // units of Camera.main.
            m_SkinL.transform.localScale = new Vector3(window.x - vLeftBotton.x, vRightTop.y - vLeftBotton.y, 1);
            // 右边皮肤
            m_SkinR.transform.position = new Vector3(window.x + window.width, vLeftBotton.y, 0);
            m_SkinR.transform.localScale = new Vector3(vRightTop.x - (window.x + window.width), vRightTop.y - vLeftBotton.y, 1);
            // 上边皮肤
            m_SkinT.transform.position = new Vector3(window.x, window.y + window.height, 0);
            m_SkinT.transform.localScale = new Vector3(window.width, vRightTop.y - (window.y + window.height), 1);
            // 下边皮肤
            m_SkinB.transform.position = new Vector3(window.x, vLeftBotton.y, 0);
            m_SkinB.transform.localScale = new Vector3(window.width, window.y - vLeftBotton.y, 1);
        }

        /// <summary>
        /// Sets the GameObject layer of all four pieces, which affects which cameras and physics
        /// layers see them.
        /// </summary>
        public void SetLayer(int id)
        {
            m_SkinL.layer = id;
            m_SkinR.layer = id;
            m_SkinT.layer = id;
            m_SkinB.layer = id;

        }

        /// <summary>
        /// Only sortingOrder changes; the sorting layer of each renderer stays as it was.
        /// </summary>
        public void SetSortId(int id)
        {

            m_RdrL.sortingOrder = id;
            m_RdrR.sortingOrder = id;
            m_RdrT.sortingOrder = id;
            m_RdrB.sortingOrder = id;
        }

        /// <summary>
        /// The fields keep referencing the destroyed objects, so GenSkin must run again before any
        /// other call.
        /// </summary>
        public void Destroy()
        {
            Object.Destroy(m_SkinL);
            Object.Destroy(m_SkinR);
            Object.Destroy(m_SkinT);
            Object.Destroy(m_SkinB);
        }
    }
}
