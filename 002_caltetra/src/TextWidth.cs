/*
 * Measures and trims Text strings by adding up glyph advances from the Text's font at its size and
 * style. Start runs OverFlowLine on an empty string, then Init, which measures suffixWidth, and
 * then enables the text. StripLengthWithSuffix keeps a string whose total advance fits maxWidth;
 * otherwise it cuts it with StripLength to maxWidth minus suffixWidth and appends the dots, and
 * Rand feeds it random seed strings. GetIntroduceBrief instead wraps a string line by line with
 * TextGenerator widths and ends the last allowed line with the dots.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextWidth : MonoBehaviour
{
    public Text text;

    public Button button;
    private const string suffix = "...";   //省略号后缀
    private const int MAX_WIDTH = 200; //最大宽度
    /// <summary>
    /// Set in Init; it stays 0 until then, so an earlier cut reserves no room for the dots.
    /// </summary>
    private int suffixWidth; //抑制点宽度
    /// <summary>
    /// Four seeds appear twice among the 13, so each of those is picked twice as often as the
    /// others.
    /// </summary>
    private string[] seeds = { "是都", "60°", "qの", "【】", "d a", "as", "WW", "II", "fs", "as", "WW", "II", "fs" }; //字符串种子

    // Use this for initialization
    void Start()
    {
        OverFlowLine(text, string.Empty);

        Init();

        text.enabled = true;
    }
    /// <summary>
    /// 初始化方法
    /// </summary>
    private void Init()
    {
        string origin =
        "中文字体哈中文,./体哈中文字体哈 / 文演员中";

        GetIntroduceBrief(text, origin, 1);

        string sample = "迈克尔.";

        Vector2 originSize = text.rectTransform.rect.size;
        Debug.Log("originSize.width=" + originSize.x);

        // The reserve is the summed advance of sample in this Text's font, size and style, not of
        // the dots constant.
        suffixWidth = CalculateLengthOfText(sample); //计算后缀长度

        Debug.Log("suffixWidth : " + suffixWidth);
    }
    /// <summary>
    /// 带后缀(suffix)的限制长度方法
    /// </summary>
    /// <param name="input"></param>
    /// <param name="maxWidth"></param>
    private string StripLengthWithSuffix(string input, int maxWidth = MAX_WIDTH)
    {
        int currentTotalWidth = CalculateLengthOfText(input);
        Debug.Log("input total length = " + currentTotalWidth);
        if (currentTotalWidth > maxWidth)
        {
            // With maxWidth 200 and suffixWidth 40, the body is cut near 160; the nearest-edge
            // rule in StripLength can leave it one glyph over.
            return StripLength(input, maxWidth - suffixWidth) + suffix;
        }
        return input;
    }

    void Rand()
    {
        int random_low = 12;
        int random_hight = 16;
        // Yields 12 to 15 seeds; Random.value may be exactly 1, which the remainder folds back.
        int num = (int)((Random.value) * (random_hight - random_low)) % (random_hight - random_low) + random_low;
        Debug.Log("-------------------------\n num : " + num);
        string s = string.Empty;
        for (int i = 0; i < num; i++)
        {
            int j = seeds.Length;
            // k falls in 0..12; the remainder folds a Random.value of exactly 1 back to 0.
            int k = (int)((Random.value) * j) % j;
            s += seeds[k];
        }
        Debug.Log("s : " + s);
        //应用方法
        text.text = StripLengthWithSuffix(s, MAX_WIDTH);
        Debug.Log("StripLength " +  text.text);
    }

    /// <summary>
    /// 不带抑制点的方法
    /// </summary>
    /// <param name="input"></param>
    /// <param name="maxWidth"></param>
    private string StripLength(string input, int maxWidth = MAX_WIDTH)
    {
        int totalLength = 0;
        Font myFont = text.font;
        // Glyphs must be in the font texture at this size and style before GetCharacterInfo can
        // report their advance.
        myFont.RequestCharactersInTexture(input, text.fontSize, text.fontStyle);
        CharacterInfo characterInfo = new CharacterInfo();

        char[] chars = input.ToCharArray();
        int stopInput = 0; //在哪裡截斷字串
        foreach (char c in chars)
        {
            myFont.GetCharacterInfo(c, out characterInfo, text.fontSize, text.fontStyle);
            int advance = totalLength + characterInfo.advance;
            //检测长度和最大宽度限制长度进行比较。
            if (advance > maxWidth)
            {
                Debug.LogFormat("newLength {0},  totalLength {1}: ", advance, totalLength);
                // Keeps the crossing glyph when that lands nearer the limit. With limit 100, total
                // 92 and glyph 10, the new total is 102; 2 versus 8, so the glyph stays. With
                // total 98 it is 108; 8 versus 2, so the glyph is dropped.
                if (Mathf.Abs(advance - maxWidth) > Mathf.Abs(maxWidth - totalLength))
                {
                    break;
                }
                else
                {
                    totalLength = advance;
                    stopInput++;
                    break;
                }
            }
            totalLength += characterInfo.advance;
            stopInput++;
        }
        Debug.LogFormat("totalLength {0} : ", totalLength);

        // stopInput counts kept characters; an empty input returns an empty string.
        return input.Substring(0, stopInput);
    }
    /// <summary>
    /// 计算字体长度
    /// </summary>
    /// <param name="message"></param>
    private int CalculateLengthOfText(string message)
    {
        int totalLength = 0;
        Font myFont = text.font;   //取出字体 
        myFont.RequestCharactersInTexture(message, text.fontSize, text.fontStyle);  //请求纹理 
        CharacterInfo characterInfo = new CharacterInfo();

        char[] arr = message.ToCharArray();
        foreach (char c in arr)
        {
            myFont.GetCharacterInfo(c, out characterInfo, text.fontSize, text.fontStyle);  //从Font中获取当前绘制的文字的宽度
            totalLength += characterInfo.advance;  //宽度叠加以得到整个value的总宽度
        }
        return totalLength;
    }
    /// <summary>
    /// textUI 文字赋值时，是否超出Text Rect ？
    /// </summary>
    /// <param name="uiText"></param>
    /// <param name="origin"></param>
    public static bool OverFlowLine(Text uiText, string origin)
    {
        Vector2 originSize = uiText.rectTransform.rect.size;
        // The layout area is five times the visible rect, while widths are still compared below
        // with the visible width originSize.x.
        Vector2 rectSize = originSize * 5;
        TextGenerationSettings generationSettings = uiText.GetGenerationSettings(rectSize);
        TextGenerator generator = new TextGenerator();
        generator.Populate(origin, generationSettings);
        float x = generator.characterCount;

        Debug.Log("Length =" + x);

        return false;
    }

    /// <summary>
    /// 得到split属性简介
    /// </summary>
    /// <param name="uiText">文本</param>
    /// <param name="origin">原始字符串</param>
    /// <param name="maxLine">最大一级item行数或最大二级item</param>
    public static string GetIntroduceBrief(Text uiText, string origin, int maxLine)
    {
        Vector2 originSize = uiText.rectTransform.rect.size;
        Vector2 rectSize = originSize * 5;

        //分行数
        int lineNum = 0;

        string newString = string.Empty;
        int index = newString.Length;
        TextGenerationSettings generationSettings = uiText.GetGenerationSettings(rectSize);
        TextGenerator generator = new TextGenerator();
        generator.Populate(origin, generationSettings);

        // Generator widths are multiplied by the Text's size over the font's own size; for
        // example, 30 over 60 gives 0.5.
        float fontSizeScale = (float)uiText.fontSize / uiText.font.fontSize;
        Debug.Log("fontSizeScale=" + fontSizeScale + " uiText.fontSize=" + uiText.fontSize + " uiText.font.fontSize=" + uiText.font.fontSize );

        // A fixed 24 for the dots, scaled: 12 at a scale of 0.5.
        float suffixWidth = 24 * fontSizeScale; //"..."宽度



        // 一行的文字宽度
        index = 0;
        float charLineWidth = 0;

        int i = 0;
        
        Debug.Log("generator.characterCount=" + generator.characterCount + " origin.length =" + origin.Length);
        // Stops at the shorter of the generator's character count and the string length.
        for (; i < generator.characterCount && i < origin.Length; i++)
        {
            // 避免原味换行
            if (origin[i] == '\n')
            {
                lineNum++;
                if (lineNum == maxLine)
                {
                    newString += origin.Substring(index, i - index);
                    newString += suffix;
                    break;
                }
                else
                {
                    newString += origin.Substring(index, i - index);
                    // index points at the newline, so the next segment starts with it and the
                    // original break survives.
                    index = i;
                    charLineWidth = 0;
                }
            }
            else
            {
                charLineWidth += generator.characters[i].charWidth*fontSizeScale;

                // The test below reserves suffixWidth only on the last allowed line: with width
                // 200 and dots 12, that line breaks past 188 and the others past 200.
                Debug.Log("currLineWidth=" + charLineWidth + " charWidth=" + generator.characters[i].charWidth + " fontSizeScale= "  + fontSizeScale);

                // 末行需判断是否要加"..."
                if ((lineNum != maxLine - 1 && charLineWidth > originSize.x) ||
                    (lineNum == maxLine - 1 && charLineWidth > originSize.x - suffixWidth))
                {
                    {
                        // The character that overflowed starts the next line or is cut off.
                        lineNum++; 
                        if (lineNum == maxLine) // 超过最大行数则属性值加...
                        {
                            newString += origin.Substring(index, i-index);
                            newString += suffix;
                            break;
                        }
                        else 
                        {
                            newString += origin.Substring(index, i-index);
                            newString += "\n"; 
                            index = i; 
                            // The overflowing glyph's width starts the new line's total.
                            charLineWidth = generator.characters[i].charWidth * fontSizeScale;
                        }
                    }
                }
            }
        }

        // After a break at maxLine, lineNum equals maxLine, so only an unbroken run appends its
        // remaining tail.
        if (lineNum < maxLine)
        {
            newString += origin.Substring(index, i - index);
        }

        // 返回修改了属性值的简介
        return newString;
    }
}
