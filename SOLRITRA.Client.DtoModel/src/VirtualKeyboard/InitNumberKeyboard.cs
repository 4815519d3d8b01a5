/*
 * Defines a numeric keypad as a single Number-status LetterKeyboard in a four-row, three-column
 * grid, built by the constructor and returned by GetButtons.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.VirtualKeyboard
{
    public class InitNumberKeyboard
    {
        private List<LetterKeyboard> Buttons = new List<LetterKeyboard>();
        public InitNumberKeyboard()
        {
            // Digits use the same codes as the text keyboard's Number layout. The last key shows 0
            // 0 but holds Value 0, and it carries the negative code -1 rather than 96.
            Buttons.Add(new LetterKeyboard
            {
                KeyboardStatus = KeyboardStatus.Number,
                KeyPressInfoList = new List<keyPressInfo>
                {
                    new keyPressInfo( 0,0,  "1", "1", 97,false),
                    new keyPressInfo( 0,1,  "2", "2", 98,false),
                    new keyPressInfo( 0,2,  "3", "3", 99,false),

                    new keyPressInfo( 1,0,  "4", "4", 100,false),
                    new keyPressInfo( 1,1,  "5", "5", 101,false),
                    new keyPressInfo( 1,2,  "6", "6", 102,false),

                    new keyPressInfo( 2,0,  "7", "7", 103,false),
                    new keyPressInfo( 2,1,  "8", "8", 104,false),
                    new keyPressInfo( 2,2,  "9", "9", 105,false),

                    new keyPressInfo( 3,0,  ".", ".", 190,false),
                    new keyPressInfo( 3,1,  "0", "0", 96,false),
                    new keyPressInfo( 3,2,  "0 0", "0",-1,false),
                }
            });
        }

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public List<LetterKeyboard> GetButtons()
        {
            return Buttons;
        }
    }
}
