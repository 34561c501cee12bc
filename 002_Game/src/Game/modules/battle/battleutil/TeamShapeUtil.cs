/*
 * Computes eight positions along an arc that fans out around a send direction from a point.
 */
using UnityEngine;
using System.Collections.Generic;

namespace game.modules.battle.battleutil
{
    class TeamShapeUtil
    {
        public static readonly float REDIUS = 1.5f;
        public static readonly float VALUE_D = REDIUS * 0.5f;

        public static readonly float INTERVAL_ANGLE = 22.5f/3; 

        public static List<Vector2> getPositionsInArch(Vector2 srcPos, float sendAngle, float redius)
        {
            List<Vector2> pos = new List<Vector2>();
            // The spread is 7 × 7.5 = 52.5 degrees, with points every 7.5 degrees starting at
            // sendAngle − 26.25. The centre sits 0.75 behind srcPos, so with srcPos (0,0), angle 0
            // and redius 1.5 the first point is about (0.60, −0.66).
            float tmpAngle = 7.0f * INTERVAL_ANGLE; //扇形角度总和

            float tmpXpos = srcPos.x - VALUE_D * Mathf.Cos(sendAngle * Mathf.Deg2Rad);
            float tmpZpos = srcPos.y - VALUE_D * Mathf.Sin(sendAngle * Mathf.Deg2Rad);
            float firstPointAngle = sendAngle - (tmpAngle / 2); //起始（最小）点角度，跟扇形角度总和/2

            for (int i = 0; i < 8; i++)
            {
                Vector2 tmpPos;
                tmpPos = new Vector2();
                tmpPos.x = tmpXpos + redius * Mathf.Cos((firstPointAngle + INTERVAL_ANGLE * i) * Mathf.Deg2Rad);
				tmpPos.y = tmpZpos + redius * Mathf.Sin((firstPointAngle + INTERVAL_ANGLE * i) * Mathf.Deg2Rad);

                pos.Add(tmpPos);
            }

            return pos;
        }
    }
}
