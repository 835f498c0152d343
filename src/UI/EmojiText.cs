/*
 * A Text that renders emoji as atlas images. Setting text first loads the static tables with
 * _init, then ReplaceEmojiBuff swaps each recognized emoji sequence for its bracketed key. When
 * the mesh is built, OnPopulateMesh finds those keys and collapses each key's glyph quads into one
 * square quad whose uv1 holds the emoji's atlas cell. It also shifts the following glyphs left to
 * close the gap. The tables are static, so every instance shares what the first instance with
 * EmojiData loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class EmojiText : Text
    {
        [SerializeField]
        private EmojiData emojiData;
        private const bool EMOJI_LARGE = true;
        /// <summary>
        /// Maps an emoji's UTF-16 string to its table key.
        /// </summary>
        static Dictionary<string, string> EmojiKey;
        /// <summary>
        /// Maps a key, brackets included, to its atlas cell. len is filled in only per match,
        /// during mesh building.
        /// </summary>
        static Dictionary<string, EmojiInfo> EmojiIndex = null;
        private struct EmojiInfo
        {
            public float x;
            public float y;
            public float size;
            public int len;
        }

        /// <summary>
        /// Scratch quad reused for each AddUIVertexQuad call.
        /// </summary>
        readonly UIVertex[] m_TempVerts = new UIVertex[4];

        /// <summary>
        /// Awake this instance.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            // Outside play mode the serialized material is left as it is. In play mode the
            // EmojiData material is used, falling back to the shared instance.
            if (Application.isPlaying)
            {
                if (emojiData == null)
                {
                    emojiData = EmojiData.Instance;
                }
                this.material = emojiData.mMaterial;
            }
        }

        /// <summary>
        /// 把字符串类型的16进制码，转换为相应的Unicode字符串
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        private static string GetConvertedString(string inputString)
        {
            // Each dash-separated part is a hex code point. A part above FFFF becomes a surrogate
            // pair, so one key can span several UTF-16 units.
            string[] unicodeStrings = inputString.Split(new char[] { '-' });
            for (int i = 0; i < unicodeStrings.Length; i++)
            {
                unicodeStrings[i] = Char.ConvertFromUtf32(Convert.ToInt32(unicodeStrings[i], 16));
            }
            return string.Join(string.Empty, unicodeStrings);
        }

        public override string text
        {
            get
            {
                return base.text;
            }
            set
            {
                // The tables must exist first, since ReplaceEmojiBuff returns its input unchanged
                // while they are null.
                _init();
                base.text = ReplaceEmojiBuff(value);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            emojiData = null;
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {

            if (this.font == null)
            {
                return;
            }

            _init();

            int vertsVisited = 0;

            try
            {
                Dictionary<int, EmojiInfo> tempEmojiList = new Dictionary<int, EmojiInfo>();
                // Only keys found in the table count. A match's character index in text is what
                // later identifies its first glyph quad.
                if (supportRichText && EmojiIndex != null)
                {
                    MatchCollection mc = Regex.Matches(this.text, @"\[[a-z0-9A-Z]+\]");
                    for (int i = 0; i < mc.Count; i++)
                    {
                        EmojiInfo ec;
                        if (EmojiIndex.TryGetValue(mc[i].Value, out ec))
                        {
                            ec.len = mc[i].Length;
                            tempEmojiList.Add(mc[i].Index, ec);
                        }
                    }
                }

                m_DisableFontTextureRebuiltCallback = true;

                Vector2 extents = rectTransform.rect.size;
                var settings = GetGenerationSettings(extents);
                cachedTextGenerator.Populate(text, settings);

                Rect inputRect = rectTransform.rect;
                Vector2 pivot = Text.GetTextAnchorPivot(alignment);
                Vector2 roundingOffset = Vector2.zero;
                roundingOffset.x = Mathf.Lerp(inputRect.xMin, inputRect.xMax, pivot.x);
                roundingOffset.y = Mathf.Lerp(inputRect.yMin, inputRect.yMax, pivot.y);
                roundingOffset = PixelAdjustPoint(roundingOffset) - roundingOffset;

                // Quad n is treated as character n of text, so emoji placement only lines up while
                // every character yields one quad of four verts in order.
                IList<UIVertex> verts = cachedTextGenerator.verts;
                float unitsPerPixel = 1 / pixelsPerUnit;
                int vertCount = verts.Count;

                // Both loops stop before the last four verts, leaving that final quad out of the
                // mesh.
                var vertCountFour = vertCount - 4;

                toFill.Clear();
                // When pixel snapping shifts the text, quads are copied with the offset and no
                // emoji substitution happens.
                if (roundingOffset != Vector2.zero)
                {
                    for (int i = 0; i < vertCountFour; ++i)
                    {
                        int tempVertsIndex = i & 3;
                        m_TempVerts[tempVertsIndex] = verts[i];
                        m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                        m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                        m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                        if (tempVertsIndex == 3)
                            toFill.AddUIVertexQuad(m_TempVerts);
                    }
                }
                else
                {
                    float left = 0f;
                    float right = 0f;
                    float topmost = 0f; //最上面的
                    if (vertCountFour > 0)
                    {
                        // topmost starts at the bottom y of the first quad. A quad whose top lies
                        // below it starts a new line.
                        var vert = verts[3];
                        topmost = vert.position.y;
                    }

                    for (int i = 0; i < vertCountFour; ++i)
                    {
                        vertsVisited++;

                        int tempVertsIndex = i & 3;
                        EmojiInfo ec;
                        int idxRich = i / 4;
                        // An emoji key starts here. Its first glyph quad becomes the emoji, with
                        // verts taken in reverse order so that index 0 gets the cell's low corner
                        // in uv1.
                        if (tempEmojiList.TryGetValue(idxRich, out ec))
                        {
                            // The right edge moves out by three glyph widths. With a glyph 10
                            // wide, the quad becomes 40 wide.
                            float move = (verts[i + 1].position.x - verts[i].position.x) * 3;
                            m_TempVerts[3] = verts[i];
                            m_TempVerts[2] = verts[i + 1];
                            m_TempVerts[1] = verts[i + 2];
                            m_TempVerts[0] = verts[i + 3];
                            m_TempVerts[2].position += new Vector3(move, 0, 0);
                            m_TempVerts[1].position += new Vector3(move, 0, 0);
                            // This pulls the right edge back by width minus height, making the
                            // quad square. A 32-wide, 40-high quad gets its edge moved right by 8.
                            float moveToLeftAndDown = m_TempVerts[2].position.x - m_TempVerts[3].position.x - (m_TempVerts[2].position.y - m_TempVerts[1].position.y);
                            m_TempVerts[2].position -= new Vector3(moveToLeftAndDown, 0, 0);
                            m_TempVerts[1].position -= new Vector3(moveToLeftAndDown, 0, 0);
                            float newleft = 0f;
                            // If this emoji starts a new line, the offset carried from the
                            // previous line's wrapped key becomes left.
                            if (verts[i].position.y < topmost)
                            {
                                left = right;
                                right = 0;
                                topmost = verts[i + 3].position.y;
                            }
                            // The emoji itself shifts only by the offset from earlier emojis; left
                            // then grows by this key's hidden width.
                            newleft = left;
                            int lastVlIdx = 0;

                            // Walking back from the key's last character, the first one still on
                            // the emoji's line adds to left the gap from the emoji's right edge to
                            // that character's right edge. For "[abc]" with glyphs 10 wide from x
                            // 0, the emoji ends at 40 and "]" at 50, so later glyphs move left by
                            // 10.
                            for(int j = ec.len-1;j >0;j--)
                            {
//表情下面的高度
                                int emojiUnderIdx = i + j * 4;
                                if (emojiUnderIdx >= vertCount)
                                {
                                    break;
                                }
                                if (verts[emojiUnderIdx].position.y >= verts[i + 3].position.y)
                                {
                                    left = left + (verts[emojiUnderIdx + 1].position.x - m_TempVerts[2].position.x);
                                    break;
                                }
                                // Key characters that wrapped below are recorded, and the earliest
                                // of them ends up in lastVlIdx.
                                lastVlIdx = i + 4 * j;
                            }
                            if (lastVlIdx > 0)
                            {
                                // right becomes the width the wrapped key characters take on the
                                // next line, measured up to the character after the key. It is
                                // applied as left once that line starts.
                                int srIdx = i + ec.len * 4;
                                if(srIdx < verts.Count)
                                {
                                    right = verts[i + ec.len * 4].position.x - verts[lastVlIdx].position.x;
                                }
                            }
                            for (int k = 0; k < 4; ++k)
                            {
                                m_TempVerts[k].position -= new Vector3(newleft, 0, 0);
                            }
                            m_TempVerts[0].position *= unitsPerPixel;
                            m_TempVerts[1].position *= unitsPerPixel;
                            m_TempVerts[2].position *= unitsPerPixel;
                            m_TempVerts[3].position *= unitsPerPixel;
                            // The cell is inset by size/64 on every side, so a 64-unit cell has a
                            // margin of 1.
                            var margin = ec.size / 32 / 2;
                            m_TempVerts[0].uv1 = new Vector2(ec.x + margin, ec.y + margin);
                            m_TempVerts[1].uv1 = new Vector2(ec.x - margin + ec.size, ec.y + margin);
                            m_TempVerts[2].uv1 = new Vector2(ec.x - margin + ec.size, ec.y - margin + ec.size);
                            m_TempVerts[3].uv1 = new Vector2(ec.x + margin, ec.y - margin + ec.size);

                            toFill.AddUIVertexQuad(m_TempVerts);
                            // Together with the loop's ++i, this skips all of the key's quads; a
                            // 5-character key moves i ahead by 20 verts.
                            i += 4 * ec.len - 1;
                        }
                        else
                        {
                            // Line breaks are checked only at a quad's first vert.
                            if (tempVertsIndex == 0)
                            {
                                if (verts[i].position.y < topmost)
                                {
                                    topmost = verts[i + 3].position.y;
                                    left = right;
                                    right = 0f;
                                }
                            }
                            m_TempVerts[tempVertsIndex] = verts[i];
                            m_TempVerts[tempVertsIndex].position -= new Vector3(left, 0, 0);
                            m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                            if (tempVertsIndex == 3)
                                toFill.AddUIVertexQuad(m_TempVerts);
                        }
                    }
                }
                m_DisableFontTextureRebuiltCallback = false;
            }
            catch (Exception e)
            {
                // The count shows how far the pass got before it failed.
                Debug.Log(vertsVisited);
                Debug.LogError(e);
            }
        }

        private void _init()
        {
            // The tables are built once per process. Without emojiData this returns early, and a
            // later call tries again.
            if (EmojiIndex == null)
            {
                if (emojiData == null)
                {
                    return;
                }
                EmojiIndex = new Dictionary<string, EmojiInfo>();
                EmojiKey = new Dictionary<string, string>();
                using (StringReader reader = new StringReader(emojiData.mEmojiData.text))
                {
                    string line = reader.ReadLine();
                    bool first = true;
                    // The first line is a header. Reading stops at the end of the text or at the
                    // first line of one character or none.
                    while (line != null && line.Length > 1)
                    {
                        if (first)
                        {
                            first = false;
                            line = reader.ReadLine();
                            continue;
                        }

                        // Columns are: 0 hex code points, 1 key, and 3 to 5 atlas x, y and cell
                        // size, parsed with the invariant culture. A repeated key makes Add throw.
                        string[] words = line.Split('\t');
                        EmojiInfo ec;
                        ec.x = Single.Parse(words[3], CultureInfo.InvariantCulture);
                        ec.y = Single.Parse(words[4], CultureInfo.InvariantCulture);
                        ec.size = Single.Parse(words[5], CultureInfo.InvariantCulture);
                        ec.len = 0;
                        EmojiKey.Add(GetConvertedString(words[0]), words[1]);
                        EmojiIndex.Add(words[1], ec);
                        line = reader.ReadLine();
                    }
                }
            }
        }

        /// <summary>
        /// 把字符串中的Emoji替换掉。
        /// </summary>
        /// <param name="str">要处理的字符串</param>
        /// <returns></returns>
        private string ReplaceEmojiBuff(string str)
        {
            // Without the tables, text passes through unchanged.
            if(EmojiIndex == null)
            {
                return str;
            }

            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            //首先把表情字符拆分
            Regex joiner = new Regex(@"[\u200C-\u200D]");
            // This character is removed first, so table code points must not contain it to match.
            str = Regex.Replace(str, "\uFE0F", string.Empty, RegexOptions.Multiline);
            List<object> characters = new List<object>();
            // First pass: splits the text into units, taking the longest table match of 4, 2 or 1
            // UTF-16 units. Joiners become their own string units, and other text stays as chars.
            for (int i = 0; i < str.Length;)
            {
                string s = str.Substring(i, 1);
                string s2 = string.Empty;
                string s4 = string.Empty;
                if (joiner.IsMatch(s))
                {
                    i++;
                    characters.Add(s);
                }
                else
                {
                    if (i < str.Length - 1)
                        s2 = str.Substring(i, 2);
                    if (i < str.Length - 3)
                        s4 = str.Substring(i, 4);

                    if (EmojiKey.ContainsKey(s4))
                    {
                        characters.Add(s4);
                        i += 4;
                    }
                    else if (EmojiKey.ContainsKey(s2))
                    {
                        characters.Add(s2);
                        i += 2;
                    }
                    else if (EmojiKey.ContainsKey(s))
                    {
                        characters.Add(s);
                        i++;
                    }
                    else
                    {
                        characters.Add(str[i]);
                        i++;
                    }
                }
            }

            int length = characters.Count;
            StringBuilder storeString = new StringBuilder();

            // Second pass: chars are kept as they are. Each string unit starts a sequence that
            // takes in joiner-plus-unit pairs. The sequence is emitted as its key only if the
            // table knows it, so an unknown sequence or a lone joiner is dropped.
            for (int i = 0; i < length;)
            {
                object s = characters[i];
                if (typeof(char) == s.GetType())
                {
                    i++;
                    storeString.Append(s);
                    continue;
                }
                StringBuilder sequence = new StringBuilder();
                sequence.Append(s.ToString());
                // Units A, joiner, B give the sequence A-joiner-B, and i advances by 3 in total.
                for (int j = i + 1; j < length - 1;)
                {
                    object c = characters[j];
                    if (joiner.IsMatch(c.ToString()))
                    {
                        sequence.Append(c);
                        string checkKey = sequence.ToString();
                        // If the sequence ending in a joiner is itself a key, it stops there with
                        // the joiner included.
                        if (EmojiKey.ContainsKey(checkKey))
                        {
                            i++;
                            break;
                        }
                        // A joiner followed by plain text ends the sequence without the joiner,
                        // and the joiner is consumed.
                        object nc = characters[j + 1];
                        if (typeof(char) == nc.GetType())
                        {
                            i++;
                            sequence.Remove(sequence.Length - 1, 1);
                            break;
                        }
                        sequence.Append(nc.ToString());
                        i += 2;
                        j += 2;
                        continue;
                    }
                    break;
                }
                string em = sequence.ToString();
                if (EmojiKey.ContainsKey(em))
                {
                    storeString.Append(EmojiKey[em]);
                }
                i++;
            }
            return storeString.ToString();
        }
    }
}
