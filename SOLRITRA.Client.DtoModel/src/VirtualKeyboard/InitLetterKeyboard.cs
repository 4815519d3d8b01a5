/*
 * Defines the key layouts of an on-screen text keyboard. Each keyPressInfo places one key at a row
 * and column and pairs the text shown on it with a value, an integer code and a shift flag.
 * Constructing InitLetterKeyboard fills one list with three LetterKeyboard layouts, tagged with
 * the KeyboardStatus values Number, Lower and Upper. GetButtons hands that list to the caller, who
 * picks the layout for the current status.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.VirtualKeyboard
{
    /// <summary>
    /// One key of a layout. Row and Column are grid positions that start at 0. Several rows leave
    /// columns out, so keys are located by these values rather than by list index.
    /// </summary>
    public class keyPressInfo
    {
        /// <summary>
        /// Stores the arguments unchanged. keyPressCode may be null for keys that carry no code,
        /// and pressShift defaults to false.
        /// </summary>
        public keyPressInfo(int row, int column,string text, object value, int? keyPressCode,bool pressShift = false)
        {
            Row = row;
            Column = column;
            Text = text;
            Value = value;
            KeyPressCode = keyPressCode;
            PressShift = pressShift;
        }
        /// <summary>
        /// 键盘行号
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// 键盘列号
        /// </summary>
        public int Column { get; set; }
        /// <summary>
        /// 显示文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// 按键编码
        /// </summary>
        public int? KeyPressCode { get; set; }

        /// <summary>
        /// 是否按下shift
        /// </summary>
        public bool PressShift { get; set; }
    }

    /// <summary>
    /// Builds the fixed text-keyboard layouts once per instance; each new instance gets its own
    /// lists.
    /// </summary>
    public class InitLetterKeyboard
    {
        /// <summary>
        /// Holds the three layouts in the order Number, Lower, Upper.
        /// </summary>
        private List<LetterKeyboard> Buttons = new List<LetterKeyboard>();
        /// <summary>
        /// Adds all three layouts during construction, so GetButtons never sees a partly filled
        /// list.
        /// </summary>
        public InitLetterKeyboard()
        {
            // Number layout: digits in row 0, symbols in row 1 and punctuation in row 2. Symbols
            // that share a code differ only by PressShift: - and _ both use 189, ; and : use 186,
            // and / and ? use 191. The key at row 2, column 0 is blank with a null code. The abc.
            // key at row 3, column 0 carries the negative code -4 instead of a positive code.
            Buttons.Add(new LetterKeyboard
            {
                KeyboardStatus = KeyboardStatus.Number,
                KeyPressInfoList = new List<keyPressInfo>
                {
                    new keyPressInfo( 0,0,  "1", "1", 97,false),
                    new keyPressInfo( 0,1,  "2", "2", 98,false),
                    new keyPressInfo( 0,2,  "3", "3", 99,false),
                    new keyPressInfo( 0,3,  "4", "4", 100,false),
                    new keyPressInfo( 0,4,  "5", "5", 101,false),
                    new keyPressInfo( 0,5,  "6", "6", 102,false),
                    new keyPressInfo( 0,6,  "7", "7", 103,false),
                    new keyPressInfo( 0,7,  "8", "8", 104,false),
                    new keyPressInfo( 0,8,  "9", "9", 105,false),
                    new keyPressInfo( 0,9,  "0", "0", 96,false),

                    new keyPressInfo( 1,0,  "@", "@", 50,true),
                    new keyPressInfo( 1,1,  "#", "#", 51,true),
                    new keyPressInfo( 1,2,  "$", "$", 52,true),
                    new keyPressInfo( 1,3,  "%", "%", 53,true),
                    new keyPressInfo( 1,4,  "_", "_", 189,true),
                    new keyPressInfo( 1,5,  "*", "*", 56,true),
                    new keyPressInfo( 1,6,  "-", "-", 189,false),
                    new keyPressInfo( 1,7,  "/", "/", 191,false),
                    new keyPressInfo( 1,8,  "(", "(", 57,true),
                    new keyPressInfo( 1,9,  ")", ")", 48,true),

                    new keyPressInfo( 2,0,  "", "", null,false),
                    new keyPressInfo( 2,2,  "!", "!", 49,true),
                    new keyPressInfo( 2,3,  "'", "'", 222,false),
                    new keyPressInfo( 2,4,  "`", "`", 192,false),
                    new keyPressInfo( 2,5,  ":", ":", 186,true),
                    new keyPressInfo( 2,6,  ";", ";", 186,false),
                    new keyPressInfo( 2,7,  ",", ",", 188,false),
                    new keyPressInfo( 2,8,  "?", "?", 191,true),
                    new keyPressInfo( 2,9,  "Del", "Del", 8,false),

                    new keyPressInfo( 3,0,  "abc.", "abc.",-4,false),
                    new keyPressInfo( 3,2,  "", "",32,false),
                    new keyPressInfo( 3,7,  ".", ".",190,false),
                    new keyPressInfo( 3,8,  "Enter", "Enter",13,false)                }
            });


            // Lower layout: letters with PressShift false. Row 1, column 9 is a blank key with a
            // null code. The 大写 key at row 2, column 0 has an empty Value and the negative code
            // -3, and ?123 at row 3, column 0 has -2. As in the Number layout, row 2 has no column
            // 1, and row 3 has only columns 0, 2, 7 and 8.
            Buttons.Add(new LetterKeyboard
            {
                KeyboardStatus = KeyboardStatus.Lower,
                KeyPressInfoList = new List<keyPressInfo>
                {
                    new keyPressInfo( 0,0,  "q", "q", 81,false),
                    new keyPressInfo( 0,1,  "w", "w", 87,false),
                    new keyPressInfo( 0,2,  "e", "e", 69,false),
                    new keyPressInfo( 0,3,  "r", "r", 82,false),
                    new keyPressInfo( 0,4,  "t", "t", 84,false),
                    new keyPressInfo( 0,5,  "y", "y", 89,false),
                    new keyPressInfo( 0,6,  "u", "u", 85,false),
                    new keyPressInfo( 0,7,  "i", "i", 73,false),
                    new keyPressInfo( 0,8,  "o", "o", 79,false),
                    new keyPressInfo( 0,9,  "p", "p", 80,false),

                    new keyPressInfo( 1,0,  "a", "a", 65,false),
                    new keyPressInfo( 1,1,  "s", "s", 83,false),
                    new keyPressInfo( 1,2,  "d", "d", 68,false),
                    new keyPressInfo( 1,3,  "f", "f", 70,false),
                    new keyPressInfo( 1,4,  "g", "g", 71,false),
                    new keyPressInfo( 1,5,  "h", "h", 72,false),
                    new keyPressInfo( 1,6,  "j", "j", 74,false),
                    new keyPressInfo( 1,7,  "k", "k", 75,false),
                    new keyPressInfo( 1,8,  "l", "l", 76,false),
                    new keyPressInfo( 1,9,  "", "", null,false),

                    new keyPressInfo( 2,0,  "大写", "",-3,false),
                    new keyPressInfo( 2,2,  "z", "z", 90,false),
                    new keyPressInfo( 2,3,  "x", "x", 88,false),
                    new keyPressInfo( 2,4,  "c", "c", 67,false),
                    new keyPressInfo( 2,5,  "v", "v", 86,false),
                    new keyPressInfo( 2,6,  "b", "b", 66,false),
                    new keyPressInfo( 2,7,  "n", "n", 78,false),
                    new keyPressInfo( 2,8,  "m", "m", 77,false),
                    new keyPressInfo( 2,9,  "Del", "Del",8,false),

                    new keyPressInfo( 3,0,  "?123", "?123",-2,false),
                    new keyPressInfo( 3,2,  "", "",32,false),
                    new keyPressInfo( 3,7,  ".", ".",190,false),
                    new keyPressInfo( 3,8,  "Enter", "Enter",13,false)
        }
            });

            // Upper layout: the same grid and the same letter codes as Lower, but each letter key
            // has PressShift true, so the case of a letter is told apart only by that flag. The 小写
            // key at row 2, column 0 has code -1. Del and the row 3 keys keep PressShift false.
            Buttons.Add(new LetterKeyboard
            {
                KeyboardStatus = KeyboardStatus.Upper,
                KeyPressInfoList = new List<keyPressInfo>
                {
                    new keyPressInfo( 0,0,  "Q", "Q", 81,true),
                    new keyPressInfo( 0,1,  "W", "W", 87,true),
                    new keyPressInfo( 0,2,  "E", "E", 69,true),
                    new keyPressInfo( 0,3,  "R", "R", 82,true),
                    new keyPressInfo( 0,4,  "T", "T", 84,true),
                    new keyPressInfo( 0,5,  "Y", "Y", 89,true),
                    new keyPressInfo( 0,6,  "U", "U", 85,true),
                    new keyPressInfo( 0,7,  "I", "I", 73,true),
                    new keyPressInfo( 0,8,  "O", "O", 79,true),
                    new keyPressInfo( 0,9,  "P", "P", 80,true),

                    new keyPressInfo( 1,0,  "A", "A", 65,true),
                    new keyPressInfo( 1,1,  "S", "S", 83,true),
                    new keyPressInfo( 1,2,  "D", "D", 68,true),
                    new keyPressInfo( 1,3,  "F", "F", 70,true),
                    new keyPressInfo( 1,4,  "G", "G", 71,true),
                    new keyPressInfo( 1,5,  "H", "H", 72,true),
                    new keyPressInfo( 1,6,  "J", "J", 74,true),
                    new keyPressInfo( 1,7,  "K", "K", 75,true),
                    new keyPressInfo( 1,8,  "L", "L", 76,true),
                    new keyPressInfo( 1,9,  "", "", null,false),

                    new keyPressInfo( 2,0,  "小写", "",-1,false),
                    new keyPressInfo( 2,2,  "Z", "Z", 90,true),
                    new keyPressInfo( 2,3,  "X", "X", 88,true),
                    new keyPressInfo( 2,4,  "C", "C", 67,true),
                    new keyPressInfo( 2,5,  "V", "V", 86,true),
                    new keyPressInfo( 2,6,  "B", "B", 66,true),
                    new keyPressInfo( 2,7,  "N", "N", 78,true),
                    new keyPressInfo( 2,8,  "M", "M", 77,true),
                    new keyPressInfo( 2,9,  "Del", "Del",8,false),

                    new keyPressInfo( 3,0,  "?123", "?123",-2,false),
                    new keyPressInfo( 3,2,  "", "",32,false),
                    new keyPressInfo( 3,7,  ".", ".",190,false),
                    new keyPressInfo( 3,8,  "Enter", "Enter",13,false)
        }
            });
        }
        /// <summary>
        /// Returns the internal list itself, not a copy, so changes a caller makes to it or to its
        /// layouts are seen by later calls on the same instance.
        /// </summary>
        public List<LetterKeyboard> GetButtons()
        {
            return Buttons;
        }
    }
}
