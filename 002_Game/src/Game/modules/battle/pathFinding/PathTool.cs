/*
 * Computes world positions for a squad's members on an arc, one arc for leaving a point toward a
 * next point and one for arriving at a destination from a source, and flips a transform left or
 * right by its horizontal movement. Both arc methods place HEADCNT_PER_SQUAD points at radius
 * REDIUS, INTERVAL_ANGLE degrees apart, around a centre VALUE_D behind the anchor along the
 * heading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace game.modules.battle.pathFinding {
	public class PathTool {
		public static readonly Vector3 ROTATION_FACE_R = Vector3.zero;
		public static readonly Vector3 ROTATION_FACE_L = new Vector3(0,180,0);
		public static readonly float REDIUS 		= 1.5f;			//行阵半径
		public static readonly float VALUE_D 		= REDIUS * 0.3f;//锚点偏差距离（影响像下弯曲的程度）
		public static readonly float INTERVAL_ANGLE = 7.5f;			//行阵间隔角度
		public static readonly int HEADCNT_PER_SQUAD = 8;				//每排士兵数量，阵型计算牵扯其他地方计算的位置
		public static readonly int TL_POS_IN_SQUAD = HEADCNT_PER_SQUAD/2-1;	//队长位置，用于移动格子运算
		
		public PathTool( ) {
		}
		
		/// <summary>
		/// The points span (8 - 1) × 7.5 = 52.5 degrees, centred on the heading. Heading right
		/// (angle 0) puts the centre at src.x - 0.45 and runs from -26.25 to +26.25 degrees, so the
		/// middle points sit about 1.05 ahead of src.
		/// </summary>
		public static List<Vector2> GenEmitPosList( Vector2 srcWorldPos, Grid myGrid, Vector2 nextWorldPos ) {
			List<Vector2> emitHeadPoolList_WORLD = new List<Vector2>();
			Vector2 vector = nextWorldPos - srcWorldPos;
			
			float angle = Game.Vector2Ext.Angle(Vector2.right, vector);
			
			float totalAngelWidth = (HEADCNT_PER_SQUAD-1) * INTERVAL_ANGLE;
			float squadOriPosX = srcWorldPos.x - VALUE_D * Mathf.Cos(angle * Mathf.Deg2Rad);
			float squadOriPosY = srcWorldPos.y - VALUE_D * Mathf.Sin(angle * Mathf.Deg2Rad);
			float StartAngle = angle - totalAngelWidth/2;
			for( int i = 0; i < HEADCNT_PER_SQUAD; i++ ) {
				Vector2 tempHPos;
				tempHPos.x = squadOriPosX + REDIUS * Mathf.Cos(( StartAngle + INTERVAL_ANGLE * i ) * Mathf.Deg2Rad);
				tempHPos.y = squadOriPosY + REDIUS * Mathf.Sin(( StartAngle + INTERVAL_ANGLE * i ) * Mathf.Deg2Rad);
				emitHeadPoolList_WORLD.Add(tempHPos);
			}
			return emitHeadPoolList_WORLD;
		}
		
		/// <summary>
		/// The same arc around the destination, oriented toward the source, returned in reverse
		/// order.
		/// </summary>
		public static List<Vector2> GenEnteringPosList( Vector2 dstBBWorldPos, Vector2 srcSOPos ) {
			List<Vector2> emitHeadPoolList_WORLD = new List<Vector2>();
			Vector2 vector = srcSOPos - dstBBWorldPos;
			
			float angle = Game.Vector2Ext.Angle(Vector2.right, vector);
			
			float totalAngelWidth = (HEADCNT_PER_SQUAD-1) * INTERVAL_ANGLE;
			float squadOriPosX = dstBBWorldPos.x - VALUE_D * Mathf.Cos(angle * Mathf.Deg2Rad);
			float squadOriPosY = dstBBWorldPos.y - VALUE_D * Mathf.Sin(angle * Mathf.Deg2Rad);
			float StartAngle = angle - totalAngelWidth/2;
			for( int i = 0; i < HEADCNT_PER_SQUAD; i++ ) {
				Vector2 tempHPos;
				tempHPos.x = squadOriPosX + REDIUS * Mathf.Cos(( StartAngle + INTERVAL_ANGLE * i ) * Mathf.Deg2Rad);
				tempHPos.y = squadOriPosY + REDIUS * Mathf.Sin(( StartAngle + INTERVAL_ANGLE * i ) * Mathf.Deg2Rad);
				emitHeadPoolList_WORLD.Add(tempHPos);
				
			}
			emitHeadPoolList_WORLD.Reverse();
			
			return emitHeadPoolList_WORLD;
		}
		
		//更改朝向_试验结果_对向情况出现混乱现象
		public static void AdjustFaceDir( Transform tsf, Vector2 oldPos ) {
			// Equal x counts as facing left.
			if(tsf.position.x>oldPos.x)
				tsf.eulerAngles = ROTATION_FACE_R;
			else
				tsf.eulerAngles = ROTATION_FACE_L;
		}
	}
}
