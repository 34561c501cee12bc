/*
 * Reads a JSON atlas description from a TextAsset and turns each entry under its top-level
 * "frames" object into a Rect. The entry name becomes the key, and the nested "frame" object
 * supplies x, y, w and h.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace Engine
{
    public class AtlasJsonParser
    {
        public AtlasJsonParser()
        {
            
        }

        public static Dictionary<string, Rect> ParseFrameData(TextAsset asset)
        {
            Dictionary<string, Rect> dict = new Dictionary<string, Rect>();

            string text = asset.text;
            JsonData json = JsonMapper.ToObject(text);

            JsonData frames = json["frames"];

            foreach (string key in frames.Keys)
            {
                JsonData frameData = frames[key];
                JsonData frame = frameData["frame"];

                Rect rect = new Rect();
                // Each value is cast to int and then stored in a float Rect field, so the JSON is
                // expected to hold whole-number coordinates.
                rect.x = (int)frame["x"];
                rect.y = (int)frame["y"];
                rect.width = (int)frame["w"];
                rect.height = (int)frame["h"];

                dict[key] = rect;
            }

            return dict;
        }
    }
}
