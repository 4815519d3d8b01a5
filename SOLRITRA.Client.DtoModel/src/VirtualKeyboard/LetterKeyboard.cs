/*
 * One keyboard layout: the status it belongs to and the keys placed on it.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.VirtualKeyboard
{
    public class LetterKeyboard
    {
        /// <summary>
        /// 键盘状态
        /// </summary>
        public KeyboardStatus KeyboardStatus { get; set; }

        public List<keyPressInfo> KeyPressInfoList { get; set; }
    }
}
