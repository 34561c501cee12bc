/*
 * Keeps at most one Trustor alive and drives it from the engine tick. AddTrustee creates the
 * trustor and registers for ticks, and OnTick hands it control every two seconds. RemoveTrustee,
 * Stop and Reset each destroy the trustor and unregister the tick, which ends both its event
 * subscription and its updates.
 */
namespace game.modules.battle.AI
{
    internal class TrustorManager:Engine.ITick 
    {
        private static TrustorManager uniqueInstance;
        static private readonly float UPD_INTERVAL = 2f; 
        float m_sinceLastUpd;

        Trustor m_onlyTrustor;

        public static TrustorManager Instance 
        {
            get
            {
                // Created on first access and then reused.
                if(uniqueInstance == null)
                {
                    uniqueInstance = new TrustorManager();
                }
                return uniqueInstance;
            }
        }
        
        public TrustorManager()
        {
            
        }

        public bool IsMyTrustee( ARMY_COLOR color )
        {
            // Reports false for any color when no trustor exists.
            if( m_onlyTrustor == null )
            {
                return false;
            }

            return m_onlyTrustor.m_TrusteeColor == color;
        }

        public void AddTrustee( uint id )
        {
            // A second trustee is only logged; the existing trustor keeps running and the new id
            // is dropped.
            if (m_onlyTrustor != null)
            {
                UnityEngine.Debug.Log( "trust info,old id:" + m_onlyTrustor.m_TrusteeId );
                UnityEngine.Debug.Log("trust info,new id:" + id);
                return;  
            }

            m_onlyTrustor = new Trustor(id);

            // Ticking starts only once a trustor exists.
            Singleton<Engine.TickManager>.Instance.AddTick(this);
        }

        public void Start()
        {
            
        }

        public void Stop()
        {
            Singleton<Engine.TickManager>.Instance.RemoveTick(this);

            if( m_onlyTrustor != null )
            {
                m_onlyTrustor.Destroy();
                m_onlyTrustor = null;
            }

        }

        public void RemoveTrustee( uint id )
        {
            UnityEngine.Debug.Log("trust info, remove:" + id);

            // With no trustor the tick is still removed, so nothing keeps calling OnTick.
            if ( m_onlyTrustor == null )
            {
                Singleton<Engine.TickManager>.Instance.RemoveTick(this);
                return;
            }

            // An id that does not belong to the current trustee is ignored.
            if (id != m_onlyTrustor.m_TrusteeId)
            {
                return;
            }

            m_onlyTrustor.Destroy();
            m_onlyTrustor = null;

            Singleton<Engine.TickManager>.Instance.RemoveTick(this);

            UnityEngine.Debug.Log( "trust info, remove2:" + id );
        }

        #region ITick impl
        public void OnTick(float dt)
        {
            m_sinceLastUpd += dt;
            if (m_sinceLastUpd < UPD_INTERVAL)
            {
                return;
            }


            // Passes UPD_INTERVAL rather than the summed dt, and any excess is dropped when the
            // counter resets; a total of 2.3 still passes 2.
            m_onlyTrustor.DoSomeThing(UPD_INTERVAL);

            m_sinceLastUpd = 0f;
        }
        #endregion
        
        public void Reset()
        {
            if( m_onlyTrustor != null )
            {
                m_onlyTrustor.Destroy();
                m_onlyTrustor = null;
            }

            Singleton<Engine.TickManager>.Instance.RemoveTick(this);
        }

    }
}
