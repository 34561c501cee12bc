/*
 * Turns a label's markup into clickable links and inline face icons. ProcessHyper strips [a
 * event="..."]...[/a] tags and replaces each @ followed by three digits with a two-character
 * blank. It records link ranges and face offsets in the stripped text, then flags the next
 * LateUpdate to rebuild geometry. GenerateClickRect then uses NGUIText to measure hit rectangles
 * for every displayed line of a link, and a line and column for each face. GenerateFaceLabel
 * writes the face strings into a second overlay label. A press or click is mapped into label space
 * and tested against the rectangles, calling linkHandler for a hit or clickHandler otherwise.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Engine;

/// <summary>
/// One clickable link range in the stripped label text. message holds the event value and
/// startIndex/length the character range; rects holds one hit rectangle per displayed line segment,
/// filled by GenerateClickRect. A link cut by a newline becomes several entries that share one
/// message.
/// </summary>
public class ClickRect {
    public List<UnityEngine.Rect> rects = new List<UnityEngine.Rect>();
    public string message{ get;set;}
    public int startIndex{ get;set;}
    public int length{ get;set;}
    public string ColorLabel { get; set; }
}

/// <summary>
/// One face code: index is its offset in the stripped text, where it takes two characters, and
/// line/column are overlay slots computed in GenerateClickRect and consumed by GenerateFaceLabel.
/// </summary>
public class FaceIndex {
    public string faceString{ get;set;}
    public int index{ get;set;}
    public int column { get; set; }
    public int line { get; set; }
}

/// <summary>
/// 底部超链接
/// </summary>
public class RichTextField : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Receives a clicked link's event text split at its first colon: the part before it as key,
    /// the rest as value.
    /// </summary>
    public delegate void LinkHandler(string key, string value);
    public LinkHandler linkHandler;

    public delegate void ClickRichTextHandler();

    protected UILabel myLabel;
    protected UILabel face;

    protected string mText;
    protected string m_temp_text;
    protected UnityEngine.BoxCollider myCollider;
    /// <summary>
    /// Set by ProcessHyper; LateUpdate then rebuilds the collider, hit rectangles and face layout
    /// once and clears it, so several text changes in one frame share one rebuild.
    /// </summary>
    protected bool resizeCollider;
    protected int delay = 0;
    protected UnityEngine.Vector3 myWorldPos;

    public List<ClickRect> clickRectList = new List<ClickRect>();
    public List<FaceIndex> faceList = new List<FaceIndex>();

    protected UnityEngine.Camera myCamera;
    /// <summary>
    /// Ratio 720 / screen height, which turns pointer pixels into the units the label is measured
    /// in.
    /// </summary>
    protected float scale;
    protected int cacheScreenHeight;

    protected bool isChange = false;

    public ClickRichTextHandler clickHandler = null;
    /// <summary>
    /// True handles links on press down through OnPress; false waits for OnClick. Only one of the
    /// two acts, so a tap never fires twice.
    /// </summary>
    public bool pressDownCallBack = false;

    /// <summary>
    /// ProcessHyper needs myLabel, so the label is fetched first; face is the second UILabel
    /// returned for this object and its children, the overlay that draws the face icons.
    /// </summary>
    void Awake() {
        myLabel = GetComponent<UILabel>();
        myCollider = GetComponent<UnityEngine.BoxCollider>();
        ProcessHyper();

        myCamera = getCameraOnSameLayer();

        face = GetComponentsInChildren<UILabel>()[1];
    }

    /// <summary>
    /// Picks the camera used to map the label to the screen: the first camera on this object's
    /// layer, else Camera.main, else the first camera of any kind; with no camera at all it logs an
    /// error and returns null.
    /// </summary>
    UnityEngine.Camera getCameraOnSameLayer() {
        UnityEngine.Camera[] cams = UnityEngine.Camera.allCameras;
        int i = 0;
        for (i = 0; i < cams.Length; i++) {
            if (cams[i].gameObject.layer == this.gameObject.layer)
                return cams[i];
        }

        if (UnityEngine.Camera.main)
            return UnityEngine.Camera.main;
        else {
            if (cams.Length > 0)
                return cams[0];
        }

        "没有找到任何相机！".LogError();
        return null;
    }

    /// <summary>
    /// Rebuilds all link and face data from the current label text and writes the stripped text
    /// back to the label, so the text getter afterwards returns stripped text rather than markup.
    /// </summary>
    protected virtual void ProcessHyper() {
        Clear();

        int offset = 0;

        // Link tags are removed here only so that face offsets are counted without them, matching
        // the final text.
        mText = Regex.Replace(myLabel.text, "\\[a event=\"[^\"]{0,}\"]", string.Empty).Replace("[/a]", string.Empty);

        MatchCollection matches = Regex.Matches(mText, "@[0-9]{3}");
        for (int i = 0; i < matches.Count; i++) {
            var singleMatch = matches[i];

            FaceIndex fi = new FaceIndex();
            // Each earlier face shrinks from four characters to two, so offset grows by 2.
            // Example: in ab@001cd@002 the codes sit at 2 and 8 and are stored as 2 and 6.
            fi.index = singleMatch.Index - offset;
            fi.faceString = singleMatch.Value;

            offset += 2;

            faceList.Add(fi);
        }

        // Starts again from the label text, so link tags are still present for the loop below;
        // each face becomes a space plus an ideographic space.
        mText = Regex.Replace(myLabel.text, "@[0-9]{3}", " 　");

        offset = 0;

        // Matches are found once on the unmodified string; offset counts the characters already
        // cut by earlier links, shifting each match index into the shrinking mText.
        matches = Regex.Matches(mText, "\\[a event=\"[^\"]{0,}\"]");
        for (int i = 0; i < matches.Count; i++) {
            var singleMatch = matches[i];

            int href_end = mText.IndexOf("[/a]", singleMatch.Index - offset);

            // Keeps the text before the opening tag, the link's inner text and everything after
            // [/a]. Example: x[a event="k:v"]go[/a]y has a 15-character tag at 1 and [/a] at 18,
            // giving xgoy with startIndex 1, length 2 and message k:v.
            mText = mText.Substring(0, singleMatch.Index - offset) + mText.Substring(singleMatch.Index + singleMatch.Value.Length - offset,
                   href_end - singleMatch.Index + offset - singleMatch.Value.Length)
                   + mText.Substring(href_end + 4);

            ClickRect cr = new ClickRect();
            cr.message = singleMatch.Value.Replace("[a event=\"", string.Empty);
            cr.message = cr.message.Replace("\"]", string.Empty);
            cr.startIndex = singleMatch.Index - offset;
            cr.length = href_end - singleMatch.Index + offset - singleMatch.Value.Length;

            GetTextColor(cr, mText);

            clickRectList.Add(cr);

            // Characters removed per link: the opening tag plus the four of [/a].
            offset += singleMatch.Value.Length + 4;
        }
        myLabel.text = mText;

        resizeCollider = true;
    }

    /// <summary>
    /// Finds the color tag in force at the link start: the nearest [RRGGBB] before it unless a
    /// later [-] closes it; otherwise the first [RRGGBB] after the start, falling back to [0000FF]
    /// when none follows or the [-] search result lies before it.
    /// </summary>
    protected void GetTextColor(ClickRect cr, string text) {
        string before_text = text.Substring(0, cr.startIndex);
        var before_match = Regex.Match(before_text, "\\[[0-9a-fA-F]{6}\\]", RegexOptions.RightToLeft);
        var before_match_index = before_match.Index;
        var before_close_match_index = before_text.LastIndexOf("[-]");

        if (before_match.Value.Length == 0 || before_close_match_index > before_match_index) {
            string after_text = text.Substring(cr.startIndex);
            var after_match = Regex.Match(after_text, "\\[[0-9a-fA-F]{6}\\]");
            var after_match_index = after_match.Index;
            var after_close_match_index = after_text.IndexOf("[-]");

            if (after_match.Value.Length == 0 || after_close_match_index < after_match_index) {
                cr.ColorLabel = "[0000FF]";
            } else {
                cr.ColorLabel = after_match.Value;
            }
        } else {
            cr.ColorLabel = before_match.Value;
        }
    }

    void Update() {

    }
    void LateUpdate() {
        if (resizeCollider) {
            // A center at (width/2, -height/2) puts the box right of and below the transform
            // origin, the same frame the hit rectangles use, with x growing right and y growing
            // down.
            myCollider.size = new UnityEngine.Vector3(myLabel.width, myLabel.height, 1f);
            myCollider.center = new UnityEngine.Vector3(myLabel.width * 0.5f, -myLabel.height * 0.5f, myCollider.center.z);
            resizeCollider = false;
            delay = 0;
            cacheScreenHeight = UnityEngine.Screen.height;
            // 720 is the reference height: on a 1440-pixel screen a 100-pixel pointer offset
            // becomes 50 units.
            scale = 720.0f / UnityEngine.Screen.height;

            GenerateClickRect();
        }
        if (isChange) {
            isChange = false;

            myLabel.text = m_temp_text;
            ProcessHyper();
        }
    }

    void OnPress(bool isPressed) {
        if (isPressed && pressDownCallBack) {
            ProcessClick();
        }
    }

    void OnClick() {
        if (!pressDownCallBack) {
            ProcessClick();
        }
    }

    /// <summary>
    /// Maps the pointer into label space, with x growing right and y growing down from the label's
    /// screen position, both scaled by scale, to match the rectangles from CalculateClickRect.
    /// </summary>
    protected virtual void ProcessClick() {
        UnityEngine.Vector3 pos = UnityEngine.Input.mousePosition;

        // Convert to screen position
        myWorldPos = myCamera.WorldToScreenPoint(myLabel.transform.position);



        // The screen height may have changed since the last rebuild, so scale is recomputed;
        // cacheScreenHeight itself is only refreshed in LateUpdate.
        if (cacheScreenHeight != UnityEngine.Screen.height) {
            scale = 720.0f / UnityEngine.Screen.height;
        }

        pos.x = (pos.x - myWorldPos.x) * scale;
        pos.y = (myWorldPos.y - pos.y) * scale;

        int index = OnLinker(pos);
        if (index != -1) {
            if (linkHandler != null)
            {
                string temp = clickRectList[index].message;
                // Split at the first colon: k:v gives key k and value v, and any later colons stay
                // in the value.
                linkHandler(temp.Substring(0, temp.IndexOf(':')), temp.Substring(temp.IndexOf(':') + 1));
            }
        } else {
            if (clickHandler != null) {
                clickHandler();
            }
        }
    }

    /// <summary>
    /// Uses NGUIText set up for myLabel to measure a hit rectangle for each displayed line of each
    /// link, splitting links at hard newlines. With the face label's metrics it then estimates each
    /// face's line and column and rebuilds the overlay. All offsets refer to processedText.
    /// </summary>
    protected virtual void GenerateClickRect() {
        var text = myLabel.processedText;

        List<int> newLineIndex = new List<int>();

        int iNewLine = text.IndexOf('\n');
        bool isFirstLine = false;
        int lineStart = 0;

        while (iNewLine != -1) {
            newLineIndex.Add(iNewLine);
            iNewLine = text.IndexOf('\n', iNewLine + 1);
        }

        int index = 0;

        try {
            // NGUIText is shared static state; this loads myLabel's font and settings so the wrap
            // and size calls below measure this label. A failure is logged and measuring goes on.
            myLabel.UpdateNGUIText();
        } catch (Exception) {
            "UpdateNGUIText报错 ".LogError();
        }

        String outColored = "";

        // outColored is the wrapped text; its '\n' positions mark every displayed line break,
        // including the ones Wrap inserts.
        myLabel.Wrap(text, out outColored);

        List<int> newLineInColoredIndex = new List<int>();

        for (int i = 0; i < outColored.Length; i++)
        {
            if (outColored[i] == '\n')
            {
                newLineInColoredIndex.Add(i);
            }
        }

        //先计算行的行结果，再计算表情的行，列结果:
        for (int i = 0; i < clickRectList.Count; i++) {
            // lineStart is the text offset where the link's first displayed line begins, needed to
            // measure the link's x position.
            lineStart = 0;
            // Right after a split the next entry is the new tail piece; it skips the line-break
            // scan once, since its start already follows the break and so is its line's start.
            if (!isFirstLine) {
                // Hard newlines before the start move lineStart past them; each one strictly
                // inside the link adds one to its length.
                for (int j = 0; j < newLineIndex.Count; j++) {
                    //row
                    if (newLineIndex[j] < clickRectList[i].startIndex) {
                        lineStart = newLineIndex[j] + 1;
                        continue;
                    }
                    //超越多行
                    if (newLineIndex[j] < clickRectList[i].startIndex + clickRectList[i].length && newLineIndex[j] > clickRectList[i].startIndex) {
                        clickRectList[i].length = clickRectList[i].length + 1;
                        
                        continue;
                    }
                }

            } else {
                isFirstLine = false;
                lineStart = clickRectList[i].startIndex;
            }
            
            // Pulls the start back so that start + length does not run past the end of the text.
            if(clickRectList[i].startIndex + clickRectList[i].length > text.Length)
            {
                clickRectList[i].startIndex = text.Length - clickRectList[i].length;
            }

            //超越一行
            index = text.IndexOf('\n', clickRectList[i].startIndex, clickRectList[i].length);
            // A newline inside the link splits it. This entry keeps the part before the newline; a
            // new entry with the same message takes the rest and is processed next. Example: start
            // 5, length 6, newline at 8 gives 5..7 (length 3) and 9..10 (length 2).
            if (index != -1) {
                ClickRect newClickRect = new ClickRect();
                newClickRect.message = clickRectList[i].message;
                newClickRect.ColorLabel = clickRectList[i].ColorLabel;
                newClickRect.startIndex = index + 1;
                newClickRect.length = clickRectList[i].length - index + clickRectList[i].startIndex - 1;

                clickRectList.Insert(i + 1, newClickRect);
                clickRectList[i].length = index - clickRectList[i].startIndex;
                isFirstLine = true;
            }

            //计算新的后，根据换行的结果再次分析
            //就近算出行
            if (newLineInColoredIndex.Count > 0) {
                // prevIndex ends as the last wrapped break before the link start, or -1 when none
                // comes before it.
                int prevIndex = -1;
                for (int j = 0; j < newLineInColoredIndex.Count; j++) {
                    if (newLineInColoredIndex[j] < clickRectList[i].startIndex) {
                        prevIndex = j;
                    }
                    else
                    {
                        break;
                    }
                }

                int nextIndex = clickRectList[i].startIndex;

                // Each wrapped break the link crosses closes one rectangle at that break and
                // starts the next segment there, so a link wrapped over three lines gets three
                // rectangles.
                while (prevIndex + 1 < newLineInColoredIndex.Count && (clickRectList[i].startIndex + clickRectList[i].length) > newLineInColoredIndex[prevIndex + 1]) {
                    clickRectList[i].rects.Add(CalculateClickRect(text, lineStart, nextIndex, newLineInColoredIndex[prevIndex + 1] - nextIndex));
                    //新开一行
                    prevIndex += 1;
                    if (prevIndex < newLineInColoredIndex.Count) {
                        nextIndex = newLineInColoredIndex[prevIndex];
                        lineStart = nextIndex;
                    }
                }
                // The last, or only, segment runs from the latest break to the end of the link.
                clickRectList[i].rects.Add(CalculateClickRect(text, lineStart, nextIndex, clickRectList[i].startIndex + clickRectList[i].length - nextIndex));
            } else {
                clickRectList[i].rects.Add(CalculateClickRect(text, lineStart, clickRectList[i].startIndex, clickRectList[i].length));
            }
        }

        try {
            // Switches NGUIText to the face label, so the next two widths are in its font: a
            // face-string sample and one space, the unit the overlay pads with.
            face.UpdateNGUIText();
        }
        catch (Exception) {
            "UpdateNGUIText报错 ".LogError();
        }

        float value_123 = NGUIText.CalculatePrintedSize("[@001]").x;
        
        float value_asdf = NGUIText.CalculatePrintedSize(" ").x;
        
        try {
            // Back to myLabel metrics: the ideographic space is the second half of each face
            // placeholder, and finalLineHeight is the height of one line.
            myLabel.UpdateNGUIText();
        }
        catch (Exception) {
            "UpdateNGUIText报错".LogError();
        }

        float value_space = NGUIText.CalculatePrintedSize("　").x;

        float value_space123 = NGUIText.finalLineHeight;

        newLineIndex.Clear();
        // Maps wrapped-break positions back to processedText. A break that is a hard '\n' there
        // yields the next character as the line start. Otherwise Wrap inserted it, so the position
        // itself starts the line, and every later wrapped index is one further ahead, which
        // numSpaceInOrigianl subtracts.
        int numSpaceInOrigianl = 0;
        for(int i = 0;i < newLineInColoredIndex.Count; i++)
        {
            if(text[newLineInColoredIndex[i] - numSpaceInOrigianl] == '\n')
            {
                newLineIndex.Add(newLineInColoredIndex[i] - numSpaceInOrigianl + 1);
            }
            else
            {
                newLineIndex.Add(newLineInColoredIndex[i] - numSpaceInOrigianl);
                ++numSpaceInOrigianl;
            }
            
        }

        // numForSmall is the first face seen on the furthest line start reached so far (numLast),
        // so i - numForSmall counts the earlier faces on the same line; faces on the first line
        // keep it at 0.
        int numForSmall = 0;
        int numLast = 0;

        for (int i = 0; i < faceList.Count; i++) {
            lineStart = 0;
            for (int j = 0; j < newLineIndex.Count; j++) {
                if (faceList[i].index >= newLineIndex[j]) {
                   lineStart = newLineIndex[j];
                    if (numLast < newLineIndex[j])
                    {
                        numForSmall = i;
                        numLast = newLineIndex[j];
                    }
                }
                else {
                    break;
                }
            }

            float sizeX = NGUIText.CalculatePrintedSize(text.Substring(lineStart, faceList[i].index - lineStart)).x;

            float sizeY = NGUIText.CalculatePrintedSize(text.Substring(0, faceList[i].index + 2)).y;

            faceList[i].line = UnityEngine.Mathf.Max(0, (int)(sizeY / value_space123) - 1);
            // The column is counted in face-label spaces after taking off the widths of earlier
            // faces on the line, rounding up from .2. Example: sizeX 95, one earlier face 20 wide
            // and a space 10 wide give (95-20)/10 + 0.8 = 8.3, so column 8.
            faceList[i].column = UnityEngine.Mathf.Max(0, (int)((sizeX - (i - numForSmall) * value_123) / value_asdf + 0.8f));

            //如果差半个字节则调整列
            if (faceList[i].column * value_asdf + (i - numForSmall + 0.5f) * value_123 < sizeX + value_space / 2f - value_asdf / 2f)
            {
                // The estimated face center (columns of spaces plus earlier faces plus half a
                // face) is compared with the placeholder center (sizeX plus half an ideographic
                // space). More than half a space to the left moves the column right, and more than
                // half a space to the right moves it left.
                faceList[i].column++;
            }
            else if(faceList[i].column * value_asdf + (i - numForSmall + 0.5f) * value_123 > sizeX + value_space / 2f + value_asdf / 2f)
            {
                faceList[i].column--;
            }
        }



        try {
            face.UpdateNGUIText();
        }
        catch (Exception)
        {
            "UpdateNGUIText报错 ".LogError();
        }

        GenerateFaceLabel();
    }

    /// <summary>
    /// Builds one hit rectangle in label space for clickStrLength characters from clickStrStart, on
    /// the line that starts at lineStart. x is the printed width before the segment; y is the
    /// printed height through the segment minus its own height, which is the top of its line. The
    /// box is widened by one font size to the left. NGUIText must hold myLabel's settings.
    /// </summary>
    protected UnityEngine.Rect CalculateClickRect(string str, int lineStart, int clickStrStart, int clickStrLength) {
        string select = str.Substring(clickStrStart, clickStrLength);
        string mStr = str.Substring(lineStart, clickStrStart - lineStart);
        string mStr2 = str.Substring(0, clickStrStart + clickStrLength);
        
        UnityEngine.Vector2 rectSize = NGUIText.CalculatePrintedSize(select);
        var rect = new UnityEngine.Rect(NGUIText.CalculatePrintedSize(mStr).x - myLabel.fontSize, NGUIText.CalculatePrintedSize(mStr2).y - rectSize.y, rectSize.x + myLabel.fontSize, rectSize.y);

        return rect;
    }

    /// <summary>
    /// Lays out every face string in the overlay as newlines and spaces. A face on a later line
    /// gets that many newlines and its absolute column. A face on the same line gets only the
    /// column difference from the face before it, so faces must be in text order, as ProcessHyper
    /// records them.
    /// </summary>
    protected virtual void GenerateFaceLabel() {
        StringBuilder vBuilder = new StringBuilder();

        vBuilder.Length = 0;

        for (int i = 0; i < faceList.Count; i++) {
            int line = faceList[i].line;
            int column = faceList[i].column;
            if (i > 0) {
                line -= faceList[i - 1].line;
                if (line > 0) {
                } else {
                    column -= faceList[i - 1].column;
                }
            }

            for (int j = 0; j < line; j++) {
                vBuilder.AppendLine();
            }
            
            // The first face, and a face opening a new line at a nonzero text index, get one extra
            // space when their column is above 2.
            if (i == 0 || (line > 0 && faceList[i].index != 0)) {
                if(column > 2)
                {
                    vBuilder.Append(" ");
                }
            }

            //少了一个空格数
            for (int j = 0; j < column; j++) {
                vBuilder.Append(" ");
            }
            

            vBuilder.Append(this.GetFaceString(i));
        }

        face.text = Convert.ToString(vBuilder);
    }
    
    /// <summary>
    /// Overridable so a subclass can output other markup for a face; the default returns the
    /// matched code.
    /// </summary>
    protected virtual string GetFaceString(int faceIndex) {
        return faceList[faceIndex].faceString;
    }

    /// <summary>
    /// Returns the first entry that has a rectangle containing the point, or -1. The split pieces
    /// of one link share its message, so any piece yields the same callback.
    /// </summary>
    int OnLinker(UnityEngine.Vector3 pos) {
        for (int i = 0; i < clickRectList.Count; i++) {
            for (int j = 0; j < clickRectList[i].rects.Count; j++)
            {
                if (clickRectList[i].rects[j].Contains(pos)) {
                    return i;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Setting stores the markup, processes it at once and schedules a geometry rebuild; getting
    /// returns the processed label text, with link tags stripped and faces replaced.
    /// </summary>
    public string text {
        set {
            m_temp_text = value;
            myLabel.text = m_temp_text;
            ProcessHyper();
        }

        get {
            return myLabel.text;
        }
    }

    public int height {
        get {
            return myLabel.height;
        }
    }

    public int width {
        get {
            return myLabel.width;
        }
    }

    public UILabel MyLabel {
        get {
            return myLabel;
        }
    }

    public UILabel MyFace {
        get {
            return face;
        }
    }



    /// <summary>
    /// Forces the NGUI text update.
    /// </summary>

    public void UpdateNGUIText() {
        myLabel.UpdateNGUIText();
    }

    protected void CalculateFaceWidth(string faceChars) {

    }

    /// <summary>
    /// 清空数据
    /// </summary>
    protected virtual void Clear() {
        // Dropping the entries also drops their rectangles, so ProcessHyper always starts from
        // empty lists.
        faceList.Clear();
        clickRectList.Clear();
    }


}
