/*
 * Plays a sprite-sheet animation built from an atlas texture and a JSON frame table, stored in two
 * bundles that share one path. The constructor creates a hidden root with a child that holds a
 * SpriteRenderer. It then reuses sprites and frame data from MovieClipCache, or downloads the
 * bundles and parses them, filling the cache. Play shows the objects and registers with
 * TickManager; OnTick shows one frame per interval, moves the child by that frame's offset, and at
 * the end of the sequence loops, stops or destroys. Frames stay blank until loading finishes,
 * because OnTick skips while the sprite list is null.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using Engine;
namespace Game
{
    /// <summary>
    /// One atlas frame: its pixel rect in the atlas with y counted from the bottom, and its offset
    /// from the clip centre in world units.
    /// </summary>
    internal class FrameData
    {
        public string name = "Frame";
        public int x;
        public int y;
        public int width;
        public int height;
        public float localx;
        public float localy;
        public bool isRotated;
        public Rect texRect;
        public Vector3 localPos;
    }

    public class MovieClip : ITick
    {
        /// <summary>
        /// Default seconds per frame, which is 10 frames per second.
        /// </summary>
        public static readonly float FRAME_INTERVAL = 0.100f;

        /// <summary>
        /// Counts constructed clips and gives each one a sequence number.
        /// </summary>
        private static int ins_counter = 0;
        private int _id = 0;

        /// <summary>
        /// For path "Effects/x" the clip loads "Effects/x.assetbundle" and
        /// "Effects/x_json.assetbundle".
        /// </summary>
        public static readonly string PIC_SURFIX = ".assetbundle";
        public static readonly string JSON_SURFIX = "_json.assetbundle";

        private bool m_isPlaying;

        private bool m_isLoop;
        private delegate void m_endHandler();
        /// <summary>
        /// When set, the clip destroys itself on reaching the last frame.
        /// </summary>
        public bool isAutoDestroy;

        private string m_picPath;
        private string m_txtPath;
        private string m_origPath;

        private int m_atlasW;
        private int m_atlasH;
        
        private float m_frameInterval;
        private List<FrameData> m_FrameDataList;
        private List<Sprite> m_SpriteList;
        private Texture2D m_Atlas;
        
        private int m_currentFrameIdx;

        private GameObject m_rootGO;
        private GameObject m_FrameContent;
        private SpriteRenderer m_SpriteRdr;

        private float m_sinceLastFrameTime;

        public MovieClip(string path)
        {
            _id = ins_counter;
            ins_counter++;

            m_sinceLastFrameTime = 0.0f;
            m_frameInterval = FRAME_INTERVAL;

            m_origPath = path;

            m_picPath = path + PIC_SURFIX;
            m_txtPath = path + JSON_SURFIX;

            m_isPlaying = false;
            m_isLoop = true;

            isAutoDestroy = false;

            m_currentFrameIdx = 0;
            // Both objects stay inactive until Play.
            m_rootGO = new GameObject();
            m_rootGO.SetActive(false);
            m_FrameContent = new GameObject();
            m_FrameContent.SetActive(false);
            m_SpriteRdr = m_FrameContent.AddComponent<SpriteRenderer>();
            m_FrameContent.transform.SetParent(m_rootGO.transform);
            m_FrameContent.transform.localPosition = Vector3.zero;

            // A cache hit skips loading entirely. The frame list is fetched only after the sprite
            // list is found, which getFrameDataList relies on.
            List<Sprite> tempSpriteList = MovieClipCache.getSpriteList(path);
            if (null == tempSpriteList)
            {
                LoadAssets();
            }
            else
            {
                m_SpriteList = tempSpriteList;
                m_FrameDataList = MovieClipCache.getFrameDataList(path);
            }

        }

        public GameObject getContainer()
        {
            return m_rootGO;
        }

        public void setPos(float x, float y)
        {
            m_rootGO.transform.position = new Vector3(x, y, 0);
        }

        public Vector3 getPos()
        {
            return m_rootGO.transform.position;
        }

        /// <summary>
        /// Changes only the z rotation and keeps x and y.
        /// </summary>
        public void setAngle(float angle)
        {

            Vector3 _angle = m_rootGO.transform.localEulerAngles;
            _angle.z = angle;

            m_rootGO.transform.localEulerAngles = _angle;

        }

        public void SetLayer(int layer,int sortId)
        {
            m_rootGO.layer = layer;
            m_FrameContent.layer = layer;
            m_FrameContent.GetComponent<SpriteRenderer>().sortingOrder = sortId;
        }

        /// <summary>
        /// fr 20 gives 0.05 s per frame; fr 0 gives an infinite interval, so no frame ever
        /// advances.
        /// </summary>
        public void SetFrameRate(float fr)
        {
            m_frameInterval = 1.0f / fr;
        }

        /// <summary>
        /// The isLoop argument replaces the looping default set in the constructor.
        /// </summary>
        public void Play(bool isLoop = false)
        {
            m_isPlaying = true;
            m_isLoop = isLoop;
            Singleton<TickManager>.Instance.AddTick(this);

            m_rootGO.SetActive(true);
            m_FrameContent.SetActive(true);
        }

        /// <summary>
        /// The frame index is kept, so a later Play resumes where playback stopped.
        /// </summary>
        public void Stop()
        {
            m_isPlaying = false;
            m_rootGO.SetActive(false);
            Singleton<TickManager>.Instance.RemoveTick(this);
        }

        public void OnTick(float dt)
        {
            // Leftover time is discarded, so at most one frame advances per tick: dt 0.25 with a
            // 0.1 interval still advances only one frame.
            m_sinceLastFrameTime += dt;
            if (m_sinceLastFrameTime < m_frameInterval)
            {
                return;
            }
            m_sinceLastFrameTime = 0.0f;
            if (false == m_isPlaying || null == m_SpriteList)
            {
                return;
            }
            // Sprites and frame data are parallel lists built in the same loop, so one index
            // serves both.
            FrameData fd = m_FrameDataList[m_currentFrameIdx];
            m_SpriteRdr.sprite = m_SpriteList[m_currentFrameIdx];
            m_FrameContent.transform.localPosition = fd.localPos;

            m_currentFrameIdx++;
            // After the last frame the index wraps to 0. A non-looping clip then stops, and
            // auto-destroy fires at every wrap, even for a looping clip.
            if (m_currentFrameIdx >= m_FrameDataList.Count)
            {
                m_currentFrameIdx = 0;
                if (false == m_isLoop)
                {
                    Stop();
                }
                if (isAutoDestroy)
                {
                    Destroy();
                }
            }
        }

        private void LoadAssets()
        {
            List<string> paths = new List<string>();
            paths.Add(m_picPath);
            paths.Add(m_txtPath);
            ResourceManager.Instance.DownLoadBundles(paths.ToArray(), delegate(object str)
            {
                // Destroy may run before the download finishes, and the null root marks that case.
                if (null == m_rootGO)
                {
                    return;
                }
                // The atlas height must be read before parsing, because frame y values are flipped
                // against it.
                m_Atlas = ResourceManager.Instance.GetResource(m_picPath).MainAsset as Texture2D;
                m_atlasW = m_Atlas.width;
                m_atlasH = m_Atlas.height;

                TextAsset ta = ResourceManager.Instance.GetResource(m_txtPath).MainAsset as TextAsset;

                ParseFrameData(ta);

            }, 100);

        }

        private void ParseFrameData(TextAsset asset)
        {
            string str = asset.text;

            JsonData data = JsonMapper.ToObject(str);

            JsonData frames = data["frames"];
            FrameData fd;
            List<FrameData> FrameDataList = new List<FrameData>();
            Sprite frameSprite;
            List<Sprite> SpriteList = new List<Sprite>();
            // Frames play in the order in which frames.Keys yields them.
            foreach (string key in frames.Keys)
            {
                fd = new FrameData();
                JsonData frameData = frames[key];

                JsonData frame = frameData["frame"];
                int fx = (int)frame["x"];
                int fy = (int)frame["y"];
                int fw = (int)frame["w"];
                int fh = (int)frame["h"];

                bool rotated = (bool)frameData["rotated"];
                bool trimmed = (bool)frameData["trimmed"];

                JsonData spriteSourceSize = frameData["spriteSourceSize"];
                int sfx = (int)spriteSourceSize["x"];
                int sfy = (int)spriteSourceSize["y"];
                int sfw = (int)spriteSourceSize["w"];
                int sfh = (int)spriteSourceSize["h"];

                JsonData sourceSize = frameData["sourceSize"];
                int sw = (int)sourceSize["w"];
                int sh = (int)sourceSize["h"];

                fd.x = fx;
                // Converts the top-down y to Unity's bottom-up texture space: atlas height 512, y
                // 10 and height 64 give 438.
                fd.y = m_atlasH - fy - fh;
                fd.width = fw;
                fd.height = fh;
                // Places the trimmed frame's bottom-left corner relative to the centre of the
                // untrimmed frame. A 200x200 source with a trimmed box at 30, 40 of size 100x120
                // gives -70 and -60 pixels.
                fd.localx = sfx - sw / 2;
                fd.localy = sh / 2 - sfy - sfh;

                if (rotated)
                {
                    fd.localx -= fw;
                }

                // Divides by 100 to match the default of 100 pixels per unit used by
                // Sprite.Create, so -70 becomes -0.7.
                fd.localx /= 100.0f;
                fd.localy /= 100.0f;

                fd.texRect = new Rect(fd.x, fd.y, fd.width, fd.height);
                fd.localPos = new Vector3(fd.localx, fd.localy, 0);
                FrameDataList.Add(fd);

                // A pivot of Vector2.zero puts the sprite's origin at its bottom-left corner,
                // which the offset above assumes.
                frameSprite = Sprite.Create(m_Atlas, fd.texRect, Vector2.zero);
                SpriteList.Add(frameSprite);
            }
            m_SpriteList = SpriteList;
            m_FrameDataList = FrameDataList;
            // Caches under the original path, so later clips with the same path skip download and
            // parsing.
            MovieClipCache.addSpriteList(m_origPath, SpriteList);
            MovieClipCache.addFrameDataList(m_origPath, m_FrameDataList);
        }

        /// <summary>
        /// Releases this clip's objects and its own references; the cached lists are left untouched
        /// for other clips.
        /// </summary>
        public void Destroy()
        {
            if (m_isPlaying)
                Stop();

            if (null != m_FrameContent)
                GameObject.Destroy(m_FrameContent);

            if (null != m_rootGO)
                GameObject.Destroy(m_rootGO);

            m_FrameDataList = null;
            m_SpriteList = null;
            m_Atlas = null;
            m_SpriteRdr = null;
            m_FrameContent = null;
            m_rootGO = null;
        }
    }
}
