/*
 * Config row for one guide step, read from the f_guide table and keyed by id. Its methods turn
 * comma-separated table strings into positions: each number is divided by 100. Too few parts give
 * a zero rect or vector instead of an error.
 */
using System;
using UnityEngine;
using Game;
using Engine.Utility;

namespace game.modules.guide
{
    public class GuideCfgData:Game.f_guide,IConfig<UInt32>
    {


        public uint GetKey()
        {
            return id;
        }
        
        public Rect GetOpWindow()
        {
            Rect ret = new Rect();
            // op_window holds two corners, "x1,y1,x2,y2"; "100,200,400,600" gives x 1, y 2, width
            // 3 and height 4.
            string[] pos = op_window.Split(new char[] { ',' });
            if (pos.Length < 4)
                return ret;
            ret.x = float.Parse(pos[0]) / 100f; //除以100是因为是相对坐标。策划不会填小数点，所以将300=3.00填表
            ret.y = float.Parse(pos[1]) / 100f;
            ret.width = float.Parse(pos[2]) / 100f;
            ret.height = float.Parse(pos[3]) / 100f;
            ret.width = ret.width - ret.x;
            ret.height = ret.height - ret.y;
            return ret;
        }

        public Vector2 GetSrcPos()
        {
            Vector2 ret = new Vector2();
            string[] pos = src_pos.Split(new char[] { ',' });
            // Fewer than two parts give (0, 0).
            if (pos.Length < 2)
                return ret;
            ret.x = float.Parse(pos[0]) / 100f; //除以100是因为是相对坐标。策划不会填小数点，所以将300=3.00填表
            ret.y = float.Parse(pos[1]) / 100f;
            return ret;
        }

        public Vector2 GetDstPos()
        {
            Vector2 ret = new Vector2();
            string[] pos = dst_pos.Split(new char[] { ',' });
            if (pos.Length < 2)
                return ret;
            ret.x = float.Parse(pos[0]) / 100f; //除以100是因为是相对坐标。策划不会填小数点，所以将300=3.00填表
            ret.y = float.Parse(pos[1]) / 100f;
            return ret;
        }

    }
}
