/*
 * Shows one battle guide step. Start builds a mask from op_window, places an animated hand cursor
 * at the source position, plays the step's sound and sends its intro text through SHOW_GUIDE. Move
 * steps register with TickManager so OnTick slides the cursor toward the destination and jumps
 * back to the start. setCfgData must run before Start. Stop removes the mask, stops the cursor,
 * unregisters the tick and sends HIDE_GUIDE.
 */
using UnityEngine;
using Engine;
using game.modules.guide;
using Game;

namespace game.modules.guide.views
{
    class BattleGuidePanel: ITick
    {
        /// <summary>
        /// Values of the config's op_type; other values show the mask without cursor placement.
        /// </summary>
        public static readonly int GUIDE_OP_TYPE_CLICK = 1;
        public static readonly int GUIDE_OP_TYPE_MOVE = 2;


        Game.Mask m_Mask;
        MovieClip m_handCursor;
        GameObject m_mcRoot;

        GuideCfgData m_cfgData;

        Vector3 m_starPos;
        Vector3 m_endPos;
        public BattleGuidePanel()
        {
            m_handCursor = new MovieClip(URLConst.GUIDE_CURSOR_PATH);
            m_handCursor.SetFrameRate(2.0f);
            m_mcRoot = m_handCursor.getContainer();
        }

        public void OnTick(float dt)
        {
            // Lerp by 2*dt moves the cursor that fraction of the remaining distance; with dt 0.02
            // it covers 4% per tick and restarts once within 0.06 units.
            if ( Vector2.Distance(m_mcRoot.transform.position, m_endPos) > dt * 3.0f )
            {
                m_mcRoot.transform.position = Vector3.Lerp(m_mcRoot.transform.position, m_endPos, 2*dt);
            }
            else
            {
                m_mcRoot.transform.SetPositionX(m_starPos.x);
                m_mcRoot.transform.SetPositionY(m_starPos.y);
            }
        }

        public void setCfgData( GuideCfgData cfgData)
        {
            m_cfgData = cfgData;
            // The source and destination come from the config in hundredths, already divided by
            // 100.
            m_starPos = m_cfgData.GetSrcPos();
            m_endPos = m_cfgData.GetDstPos();
            // Step 6 mirrors the cursor horizontally.
            if (m_cfgData.id == 6)
            {
                m_mcRoot.transform.localScale = new Vector3(-1,1,1);
            }
        }

        public void Start()
        {
            // An existing mask is reused with its old window, so Stop must run before the next
            // step's Start to get a new window.
            if (m_Mask == null)
            {
                m_Mask = new Game.Mask();

                m_Mask.GenSkin(m_cfgData.GetOpWindow());
                m_Mask.SetLayer( LayerMask.NameToLayer("BattleScenLayer"));
                m_Mask.SetSortId(50);
                   
            }
            // The table marks a missing sound or intro with an empty string or the text "null".
            if (m_cfgData.sound_path.Length > 0 && "null" != m_cfgData.sound_path )
            {
                SoundManager.Instance.PlaySound(getSoundPath(m_cfgData.sound_path), false, 0f, 1f);
            }
            // Click steps leave the cursor animating at the source without ticking.
            if (GUIDE_OP_TYPE_CLICK == m_cfgData.op_type)
            {
                m_handCursor.Play(true);
                m_mcRoot.transform.SetPositionX(m_starPos.x);
                m_mcRoot.transform.SetPositionY(m_starPos.y);
                    

            }
            else if (GUIDE_OP_TYPE_MOVE == m_cfgData.op_type)
            {
                 m_handCursor.Play(true);
                 m_mcRoot.transform.SetPositionX(m_starPos.x);
                 m_mcRoot.transform.SetPositionY(m_starPos.y);
                 TickManager.Instance.AddTick(this);
            }
            if (m_cfgData.intro.Length > 0 && "null" != m_cfgData.intro)
            {
                // intro_pos 1 anchors the text left and 2 anchors it right; any other value shows
                // no text.
                if (m_cfgData.intro_pos == 1)
                {
                    GameDispatcher.Dispatch<UIAnchor.Side, string>("SHOW_GUIDE", UIAnchor.Side.Left, m_cfgData.intro);
                }
                else if (m_cfgData.intro_pos == 2)
                {
                    GameDispatcher.Dispatch<UIAnchor.Side, string>("SHOW_GUIDE", UIAnchor.Side.Right, m_cfgData.intro);
                }
            }
        }

        string getSoundPath(string rpath)
        {
            return "sounds/guide/" + rpath;
        }

        public void Stop()
        {
            if (m_Mask != null)
            {
                m_Mask.Destroy();
                m_Mask = null;
            }
            if (m_handCursor != null)
            {
                m_handCursor.Stop();
            }


            TickManager.Instance.RemoveTick(this);
            

            GameDispatcher.Dispatch("HIDE_GUIDE");

        }

        public void Destroy()
        {
            m_handCursor.Destroy();
        }

    }
}
