/*
 * Tracks whether the player is waiting in matchmaking, driven by three server replies registered
 * in InitListeners and removed in Dispose. RequestMatch and RequestCancel only send requests, and
 * the flag changes only when the replies arrive. Every reply dispatches MATCH_CHANGE with the
 * current flag, even when the flag did not change.
 */
using UnityEngine;
using Game;
using System.Collections.Generic;
using Engine;

public class MatchController : BaseController<MatchController>
{
    bool mMatching;

    public bool isMatching { get { return mMatching; } }

    protected override void InitListeners()
    {
        AddSocketListener("m_match_do_toc", ResponseMatch);
        AddSocketListener("m_match_cancel_toc", ResponseCancel);
        AddSocketListener("m_fight_info_toc", ResetMatchState);

        base.InitListeners();
    }

    public override void Dispose()
    {
      
        // Removes the same three message name and handler pairs that InitListeners added.
        RemoveSocketListener("m_match_do_toc", ResponseMatch);
        RemoveSocketListener("m_match_cancel_toc", ResponseCancel);
        RemoveSocketListener("m_fight_info_toc", ResetMatchState);
        base.Dispose();
    }

    public void RequestMatch(byte id, List<uint> map_ids)
    {
        m_match_do_tos tos = new m_match_do_tos();
        tos.match_id = id;
        tos.map_ids = map_ids;
        SendSocketMessage(tos);
    }

    void ResponseMatch(m_hdr hdr)
    {
        m_match_do_toc toc = hdr as m_match_do_toc;
        // A false result from Errors.ErrorTips counts as success here; any error clears the flag.
        if (!Errors.ErrorTips(toc.errno, toc.strerrno))
        {
            mMatching = true;
        }
        else
        {
            mMatching = false;
        }
        GameDispatcher.Dispatch("MATCH_CHANGE",mMatching);
    }


    public void RequestCancel()
    {
        m_match_cancel_tos tos = new m_match_cancel_tos();
        SendSocketMessage(tos);
    }

    void ResponseCancel(m_hdr hdr)
    {
        m_match_cancel_toc toc = hdr as m_match_cancel_toc;
        // On an error the flag keeps its previous value, so a failed cancel still reports the
        // player as matching.
        if (!Errors.ErrorTips(toc.errno, toc.strerrno))
        {
           
            mMatching = false;     
        }

        GameDispatcher.Dispatch("MATCH_CHANGE", mMatching);
    }

    void ResetMatchState(m_hdr hdr)
    {
        m_fight_info_toc toc = hdr as m_fight_info_toc;

        // A successful fight info message ends matchmaking by clearing the flag.
        if (!Errors.ErrorTips(toc.errno, toc.strerrno))
        {
            mMatching = false;
        }

        GameDispatcher.Dispatch("MATCH_CHANGE", mMatching);
    }
}
