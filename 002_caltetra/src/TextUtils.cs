/*
 * Fits strings into UI Text boxes by laying them out with a TextGenerator built from the
 * component's own generation settings and summing per-glyph widths. GetOneLine cuts a string to a
 * single line ending in an ellipsis. OverFlowLine only reports whether the summed width exceeds
 * the box width. GetIntroduceBrief wraps a string into at most maxLine lines with an ellipsis on
 * the last. Layout runs in an area two or five times the box, so more of the string is laid out
 * than the box itself would hold.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextUtils
{
    public const string Ellipsis_3 = "...";

    /// <summary>
    /// 截取单行文本
    /// </summary>
    /// <param name="uiText"></param>
    /// <param name="origin"></param>
    /// <returns></returns>
    public static string GetOneLine(Text uiText, string origin)
    {
        Vector2 size = new Vector2(uiText.rectTransform.rect.size.x*2, uiText.rectTransform.rect.size.y*2);
        //UI文本属性
        TextGenerationSettings generationSettings = uiText.GetGenerationSettings(size);

        TextGenerator textGenerator = new TextGenerator();
        string newText = origin.Trim();//自定义文本
        textGenerator.Populate(newText, generationSettings);//根据UI文本属性尺寸填充自定义文本

        // Widths are compared against the real rect width, not the doubled layout size.
        float width = uiText.rectTransform.rect.width;
        Vector3[] corners = new Vector3[4];
        uiText.rectTransform.GetLocalCorners(corners);

        float sum = 0;
        int length = 0;
        //计算文本长度是否大于UI文本的长度,并计算出截除的长度
        for (; length < textGenerator.characterCount && sum < width; length++)
        {
            // The loop stops once sum reaches width, so it may overshoot by one glyph: with width
            // 100 and 30-unit glyphs it ends at length 4, sum 120.
            sum += textGenerator.characters[length].charWidth;
        }

        // 匹配行数
        if (length < textGenerator.characterCount)
        {
            float dotLength = GetTextMessureLength(generationSettings, Ellipsis_3);
            // Backs off until the ellipsis fits: with an 18-unit ellipsis the limit is 82, so 120
            // drops to 90 then 60, leaving two glyphs plus the dots.
            while (length > 0 && sum > width - dotLength)
            {
                length--;
                sum -= textGenerator.characters[length].charWidth;
            }

            // Cuts from the trimmed string that was measured; the index assumes one glyph per
            // character.
            newText = newText.Substring(0, length) + Ellipsis_3;// 保持...
        }
        return newText;
    }

    /// <summary>
    /// Total width of every glyph generated for text under the given settings; GetOneLine uses it
    /// to size the ellipsis.
    /// </summary>
    public static float GetTextMessureLength(TextGenerationSettings settings, string text)
    {
        TextGenerator textGenerator = new TextGenerator();
        textGenerator.Populate(text, settings);

        float dotLength = 0;
        for (int i = 0; i < textGenerator.characterCount; i++)
        {
            dotLength += textGenerator.characters[i].charWidth;
        }

        return dotLength;
    }

    public static bool OverFlowLine(Text uiText, string origin)
    {
        Vector2 size = uiText.rectTransform.rect.size;
        Vector2 layoutSize = size * 5;
        TextGenerationSettings generationSettings = uiText.GetGenerationSettings(layoutSize);
        TextGenerator textGenerator = new TextGenerator();
        textGenerator.Populate(origin, generationSettings);

        // Converts glyph widths to the Text's displayed size: a fontSize of 30 on a font whose own
        // size is 60 gives 0.5.
        float scale = ((float)uiText.fontSize) / uiText.font.fontSize;
        float sum = 0;
        for (int i = 0; i < textGenerator.characterCount && i < origin.Length; i++)
        {
            sum += textGenerator.characters[i].charWidth * scale;
        }

        if (sum > size.x)
        {
            return true;
        }
        return false;
    }

    int CalculateLengthOfText(Text text, string message)
    {
       int  totalLength = 0;

        Font myFont = text.font;

        // Glyphs must be requested into the font texture first, or GetCharacterInfo may find no
        // info for them on a dynamic font.
        myFont.RequestCharactersInTexture(message, text.fontSize, text.fontStyle);
        CharacterInfo characterInfo = new CharacterInfo();

        char[] arr = message.ToCharArray();

        foreach (char c in arr)
        {
            myFont.GetCharacterInfo(c, out characterInfo, text.fontSize, text.fontStyle);

            totalLength += characterInfo.advance;
        }

        Debug.Log("totalLength=" + totalLength);

        return totalLength;
    }

    /// <summary>
    /// 介绍省略,最多maxLine行字,默认建议3行
    /// </summary>
    /// <param name="uiText"></param>
    /// <param name="origin"></param>
    /// <param name="maxLine"></param>
    /// <returns></returns>
    public static string GetIntroduceBrief(Text uiText, string origin, int maxLine)
    {
        Vector2 size = uiText.rectTransform.rect.size;
        Vector2 layoutSize = size * 5;
        
        string resultText=string.Empty;
        int index = resultText.Length;
        TextGenerationSettings generationSettings = uiText.GetGenerationSettings(layoutSize);
        TextGenerator textGenerator = new TextGenerator();
        textGenerator.Populate(origin, generationSettings);

        float scale = ((float)uiText.fontSize) / uiText.font.fontSize;
        // The ellipsis space is a fixed 24 units times the scale, not measured as in GetOneLine.
        float dotLength = 24f * scale;

        index = 0;
        float sum = 0;
        int lineCount = 0; //已经换行几行了
        int startIndex = 0; //源字符串开始截取位置
        int i = 0;
        for (; i < textGenerator.characterCount && i < origin.Length; i++)
        {
            // An original newline ends a line; the appended segment excludes it but startIndex
            // stays on it, so the next segment carries the newline forward.
            if (origin[i] == '\n')
            {
                lineCount ++;
                // On reaching the limit at a newline, the last line (already measured with room for
                // the ellipsis) is kept whole.
                if (lineCount == maxLine)
                {
                    resultText += origin.Substring(startIndex, i - startIndex);
                    resultText += Ellipsis_3;
                    break;
                }
                else
                {
                    resultText += origin.Substring(startIndex, i - startIndex);
                    startIndex = i;
                    sum = 0;
                }
            }
            else
            {
                sum += textGenerator.characters[i].charWidth * scale;
                //进行计算
                if ((lineCount != maxLine -1 && sum > size.x) || (lineCount == maxLine - 1 && sum > size.x - dotLength))
                {
                    // Worked case with a box 100 wide, maxLine 2, scale 1 and 30-unit glyphs: the
                    // fourth glyph reaches 120, so three glyphs go out plus a newline and sum
                    // restarts at 30. On the last line the limit is 76, and the sixth glyph
                    // reaches 90. The result is three glyphs, a newline, two glyphs and the dots.
                    lineCount++;
                    if (lineCount == maxLine)
                    {
                        resultText += origin.Substring(startIndex, i - startIndex);
                        resultText += Ellipsis_3;
                        break;
                    }
                    else
                    {
                        resultText += origin.Substring(startIndex, i - startIndex);
                        resultText += "\n";
                        startIndex = i;
                        sum = textGenerator.characters[i].charWidth * scale;
                    }
                }
            }

        }

        // When the limit was never hit, the rest up to i is added; characters beyond the
        // generator's characterCount are left out.
        if (lineCount < maxLine)
        {
            resultText += origin.Substring(startIndex, i - startIndex);
        }

        return resultText;
    }
}
