/*
 * Links game events to guide steps. Each NEWER_GUIDE_EVT name is passed to its own GuideMgr
 * instance, not GuideMgr.Instance, which returns the step the event concerns. On an end event the
 * panel stops, the step is marked dead, and the next step starts at once or after its delay in
 * milliseconds through this controller's tick. On a start event the step is marked started and
 * shown. SHOW_GUIDE and HIDE_GUIDE drive UIGuidePanel, which loads on first use, and SetStep keeps
 * the registered UIGuideItems in step.
 */
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using UnityEngine;
using Game;
using game.modules.guide;
using game.modules.guide.views;

public class GuideController : BaseController<GuideController>, ITick
{
    private UIGuidePanel guidePanel;
    BattleGuidePanel m_battleGuidePanel;
    private GuideMgr m_Mgr;

    /// <summary>
    /// Holds only one pending delayed step; a second delayed end before the tick fires replaces it.
    /// </summary>
    private GuideCfgData m_latestDelayExecCfg;
    /// <summary>
    /// Seconds left before the pending step starts.
    /// </summary>
    float m_delayTime;
    private List<UIGuideItem> m_items = new List<UIGuideItem>();
    private uint m_step;
    public GuideController()
    {
        m_Mgr = new GuideMgr();
        // UIGuideItem's hooks: each registered item shows on its steps, with the step's intro.
        UIGuideItem.Add = item => { m_items.Add(item); item.CheckStep(m_step); };
        UIGuideItem.AddShowing = UIGuideItem.RemoveShowing = UIGuideItem.AddWaiting = item => { };
        UIGuideItem.GetConfig = (id, item) => item.SetInfo(m_Mgr.getCfgData(id).intro, null);
        // A click on any registered item sends the common click event, which can end the current
        // step.
        UIGuideItem.Click = item => processGuideEvent(GuideMgr.GUIDE_COMMON_CLICK);
    }

    // Tells the registered items which step now runs; 0 when none does.
    void SetStep(uint id)
    {
        m_step = id;
        m_items.RemoveAll(item => item == null);
        foreach (UIGuideItem item in m_items)
        {
            item.CheckStep(id);
        }
    }

    protected override void InitListeners()
    {
        base.InitListeners();
        GameDispatcher.AddEventListener<UIAnchor.Side, string>("SHOW_GUIDE", ShowGuide);
        GameDispatcher.AddEventListener("HIDE_GUIDE", HideGuide);
        GameDispatcher.AddEventListener<string>("NEWER_GUIDE_EVT",processGuideEvent);
     }

    void processGuideEvent(string subtype)
    {
        GuideCfgData activeGuide = m_Mgr.getActiveGuide(subtype);
        if (activeGuide == null)
        {
           
            return;
        
        }
        

        // The battle panel is created on the first event that matches a step and reused for every
        // later step.
        if (m_battleGuidePanel == null)
        {
            m_battleGuidePanel = new BattleGuidePanel();
        }

        if (activeGuide.end_event == subtype)
        {
            m_battleGuidePanel.Stop();
            SetStep(0);
            m_Mgr.setGuideStat(activeGuide.id, GuideStat.GUIDE_STAT_DEAD);
            if (activeGuide.next_id > 0 )
            {
                GuideCfgData nextData = m_Mgr.getCfgData(activeGuide.next_id);
                if (activeGuide.delay > 0)
                {
                    m_latestDelayExecCfg = nextData;
                    // delay is in milliseconds: 1500 gives 1.5 seconds.
                    m_delayTime = activeGuide.delay/1000f;
                    TickManager.Instance.AddTick(this);
                }
                else
                {
                    // The next step goes straight to START, skipping ACTIVE, so only its end_event
                    // matters from here.
                    m_Mgr.setGuideStat(activeGuide.next_id, GuideStat.GUIDE_STAT_START);
                    m_battleGuidePanel.setCfgData(nextData);
                    m_battleGuidePanel.Start();
                    SetStep(nextData.id);
                }
            }
        }
        // Checked independently of the end branch above, on the same step.
        if (activeGuide.start_event == subtype)
        {
            m_Mgr.setGuideStat(activeGuide.id, GuideStat.GUIDE_STAT_START);
            m_battleGuidePanel.setCfgData(activeGuide);
            m_battleGuidePanel.Start();
            SetStep(activeGuide.id);
        }

    }

    void ShowGuide(UIAnchor.Side anchor, string text)
    {
        if (guidePanel == null)
        {
            // The first call loads the panel asynchronously and shows the text in the callback; a
            // HideGuide sent before the load completes finds guidePanel null and does nothing.
            ViewLoaderMgr.Instance.Load(URLConst.GetUI("UIGuidePanel"), ( Resource res) =>
            {
                guidePanel = PopUpManager.Instance.CreatePanel<UIGuidePanel>(res.MainAsset, "UIGuidePanel");
                guidePanel.Open(false, false);
                guidePanel.ShowGuide(anchor, text);
            });
        }
        else
        {
            guidePanel.Open(false, false);
            guidePanel.ShowGuide(anchor, text);
        }
    }

    void HideGuide()
    {
        if (null != guidePanel)
        {
            guidePanel.HideGuide();
        }
    }

    public void OnTick(float dt)
    {
        m_delayTime -= dt;
        // Fires on the first tick where the countdown drops below zero, starts the pending step as
        // if it had no delay, then unregisters.
        if (m_delayTime < 0)
        {
            m_Mgr.setGuideStat(m_latestDelayExecCfg.id, GuideStat.GUIDE_STAT_START);
            m_battleGuidePanel.setCfgData(m_latestDelayExecCfg);
            m_battleGuidePanel.Start();
            SetStep(m_latestDelayExecCfg.id);
            TickManager.Instance.RemoveTick(this);
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        // Removes the same three listeners that InitListeners added.
        GameDispatcher.RemoveEventListener<UIAnchor.Side, string>("SHOW_GUIDE", ShowGuide);
        GameDispatcher.RemoveEventListener("HIDE_GUIDE", HideGuide);
        GameDispatcher.RemoveEventListener<string>("NEWER_GUIDE_EVT", processGuideEvent);
        
    }
}
