/*
 * Homing bullet that TickManager ticks from StartFly until one of three endings. The target may be
 * gone or dead, the bullet may come within one step of it, or the target may move farther than
 * m_Range from the source building. Every ending destroys the body, plays the hit effect and
 * unregisters the bullet. Only a real hit calls OnAttackedByOther, and only the out-of-range
 * ending clears isBeAimed. Speed starts at BULLET_FLY_SPEED and decays toward BULLET_STABLE_SPEED.
 */
using UnityEngine;
using Game;
using Engine;
using game.modules.battle.fightunit;
using game.modules.battle.building;

// ========================================

namespace game.modules.battle.bullet
{
  public class PointBullet : Engine.ITick
  {
    BaseBuilding m_srcBB;
    UnitSoldier m_dstSoldier;
    MovieClip m_BulletBody;
    MovieClip m_HitEffect;
    float m_Speed;
    float m_Range;

    public PointBullet (BaseBuilding srcBB, UnitSoldier dstSoldier, float range)
    {
      m_srcBB = srcBB;
      m_dstSoldier = dstSoldier;
      m_Range = range;

      m_BulletBody = new MovieClip (URLConst.BALL_BULLET_BODY);
      m_HitEffect = new MovieClip(URLConst.BALL_BULLET_HIT_EFF);
      // The hit effect is played once and then dropped, and it cleans itself up.
      m_HitEffect.isAutoDestroy = true;

      m_BulletBody.setPos (srcBB.transform.position.x, srcBB.transform.position.y + 0.38f);
      m_BulletBody.setAngle (Vector2Ext.Angle (UnityEngine.Vector2.right, dstSoldier.transform.position - srcBB.transform.position));
      m_BulletBody.Play (true);
      m_Speed = BATTLE_CONST.BULLET_FLY_SPEED;
    }

    public void StartFly()
    {
      TickManager.Instance.AddTick (this);

      SoundPlayCtrl.Instance.PlaySound ("tower_fire_hit_1");
    }
    
    public void OnTick(float dt)
    {
      // For a lost target the effect plays where the bullet is, not where the soldier was.
      if (null == m_dstSoldier || false == m_dstSoldier.isAlive ()) {
        TickManager.Instance.RemoveTick (this);
        Vector3 fincPos = m_BulletBody.getPos ();
        m_HitEffect.setPos (fincPos.x, fincPos.y);
        m_HitEffect.Play (false);
        m_HitEffect = null;

        m_BulletBody.Stop();
        m_BulletBody.Destroy ();
        m_BulletBody = null;
        UnityEngine.Debug.Log ("point bullet: target lost!");
        return;
      }

      Vector3 dstPos = m_dstSoldier.transform.position;
      Vector3 srcPos = m_BulletBody.getPos ();
      // Example: speed 10 and dt 0.02 give a step of 0.2. MoveTowards never overshoots, so a
      // remaining gap of 0.15 counts as a hit.
      float step = dt * m_Speed;
      Vector3 canPos = Vector3.MoveTowards (srcPos, dstPos, step);
      m_BulletBody.setPos (canPos.x, canPos.y);
      float dist = Vector3.Distance (canPos, dstPos);
      if (dist < step) {
        m_BulletBody.Stop ();
        m_BulletBody.Destroy ();
        m_BulletBody = null;
        m_dstSoldier.OnAttackedByOther();

        TickManager.Instance.RemoveTick (this);
        m_HitEffect.setPos(dstPos.x, dstPos.y);
        m_HitEffect.Play(false);
        m_HitEffect = null;
        SoundPlayCtrl.Instance.PlaySound ("tower_explosion_7");
      } else if( Vector3.Distance(m_srcBB.transform.position, m_dstSoldier.transform.position) > m_Range ){
        m_BulletBody.Stop ();
        m_BulletBody.Destroy ();
        m_BulletBody = null;
        
        m_dstSoldier.isBeAimed = false;
        TickManager.Instance.RemoveTick (this);
        m_HitEffect.setPos(dstPos.x, dstPos.y);
        m_HitEffect.Play(false);
        m_HitEffect = null;

      } else {
        //watch out: the target is moving!!!
        m_BulletBody.setAngle (Vector2Ext.Angle (UnityEngine.Vector2.right, m_dstSoldier.transform.position - m_srcBB.transform.position));

        if (m_Speed > BATTLE_CONST.BULLET_STABLE_SPEED) {
          // The last decrement can take the speed slightly below BULLET_STABLE_SPEED.
          m_Speed -= dt * BATTLE_CONST.BULLET_FLY_SPEED_DELTA;
        }
      }
    }

    public void Destroy ()
    {
    }
  }
}
