/*
 * Drives an on-screen keyboard page whose grid buttons are relabelled from layouts supplied by
 * InitLetterKeyboard, one layout per KeyboardStatus. InitButtons maps each grid button to the key
 * at its row and column and records that mapping by button name. Btn_Click looks the key up again
 * and either switches layout or sends the key through KeyboardUtil. CurrentKeyboardLetterStatus
 * holds the layout the restore key returns to, and KeyboardInputStatus records the layout last
 * loaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// FullKeyboard.xaml 的交互逻辑
    /// </summary>
    public partial class FullKeyboard : Page
    {
        /// <summary>
        /// 虚拟键盘按键
        /// </summary>
        private List<DtoModel.VirtualKeyboard.LetterKeyboard> Buttons = null;

        /// <summary>
        /// 初始化键盘状态： 标记当前键盘显示的是大写字母 还是小写字母
        /// </summary>
        private DtoModel.VirtualKeyboard.KeyboardStatus CurrentKeyboardLetterStatus = DtoModel.VirtualKeyboard.KeyboardStatus.Lower;
        /// <summary>
        /// 初始化第一屏键盘状态
        /// </summary>
        private DtoModel.VirtualKeyboard.KeyboardStatus KeyboardInputStatus = DtoModel.VirtualKeyboard.KeyboardStatus.Lower;


        /// <summary>
        /// 虚拟键盘键字典，Key为按钮ID，Value为按键内容，存储后为了点击回调函数获取实际传递过来的按键编码
        /// </summary>
        private Dictionary<string, DtoModel.VirtualKeyboard.keyPressInfo> ButtonDictionary = null;

        public FullKeyboard()
        {
            InitializeComponent();

            DtoModel.
                VirtualKeyboard.InitLetterKeyboard initButton = new DtoModel.VirtualKeyboard.InitLetterKeyboard();
            Buttons = initButton.GetButtons();
            InitButtons(DtoModel.VirtualKeyboard.KeyboardStatus.Lower);
        }

        /// <summary>
        /// Works the same as the default constructor, except that the caller chooses the first
        /// layout instead of Lower.
        /// </summary>
        public FullKeyboard(DtoModel.VirtualKeyboard.KeyboardStatus initKeyboardStatus)
        {
            InitializeComponent();

            DtoModel.VirtualKeyboard.InitLetterKeyboard initButton = new DtoModel.VirtualKeyboard.InitLetterKeyboard();
            Buttons = initButton.GetButtons();
            InitButtons(initKeyboardStatus);
        }

        /// <summary>
        /// 初始化按钮 同时加载按钮事件
        /// </summary>
        /// <param name="keyboardStatus">新建键盘指定的按键状态</param>
        private void InitButtons(DtoModel.VirtualKeyboard.KeyboardStatus keyboardStatus)
        {
            // 记录状态
            KeyboardInputStatus = keyboardStatus;

            if (ButtonDictionary == null)
            {
                ButtonDictionary = new Dictionary<string, DtoModel.VirtualKeyboard.keyPressInfo>();
            }
            // InitButtons runs again on every layout switch, and Add below throws on a name that
            // is already present, so the dictionary is cleared first.
            ButtonDictionary.Clear();

            // First throws if no layout matches the status. The same happens below when a grid
            // cell has no key defined.
            List<DtoModel.VirtualKeyboard.keyPressInfo> ds = Buttons.Where(x => x.KeyboardStatus == keyboardStatus).First().KeyPressInfoList;
            int grdCount = grdKeyboard.Children.Count;
            for (int i = 0; i < grdCount; i++)
            {
                // Every child of grdKeyboard is treated as a Button, and its key is found by the
                // button's Grid row and column.
                Button btn = grdKeyboard.Children[i] as Button;

                int row = Grid.GetRow(btn);
                int col = Grid.GetColumn(btn);

                DtoModel.VirtualKeyboard.keyPressInfo tempKeyPressInfo
                    = ds.Where(x => x.Row == row && x.Column == col).First();

                btn.Content = tempKeyPressInfo.Text;
                btn.Focusable = false; // 去掉焦点
                // The name is built from the row and column, so row 2, column 10 gives
                // btnKeyPress210. Btn_Click uses this name as the dictionary key.
                btn.Name = string.Format("btnKeyPress{0}{1}", row, col);

                ButtonDictionary.Add(btn.Name, tempKeyPressInfo);

                // Removing the handler before adding it keeps one handler per button, however many
                // times the layout is switched.
                btn.Click -= Btn_Click;
                btn.Click += Btn_Click;
            }
        }

        /// <summary>
        /// 回调函数 处理每次按键操作
        /// </summary>
        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            DtoModel.VirtualKeyboard.keyPressInfo keyPressInfo = ButtonDictionary[btn.Name];
            // A key with no code does nothing when pressed.
            if (keyPressInfo.KeyPressCode == null)
            {
                return;
            }
            // Negative codes switch layouts: -1 loads Lower, -2 Upper, -3 Number, and -4 reloads
            // CurrentKeyboardLetterStatus. Only -1 and -3 update that field. Example: starting in
            // Lower, pressing -2 and then -4 brings Lower back.
            if (keyPressInfo.KeyPressCode < 0)
            {
                #region 字母键盘按键控制
                if (keyPressInfo.KeyPressCode == -1)
                {
                    // 切换为小写字母
                    InitButtons(DtoModel.VirtualKeyboard.KeyboardStatus.Lower);
                    CurrentKeyboardLetterStatus = DtoModel.VirtualKeyboard.KeyboardStatus.Lower;
                }
                else if (keyPressInfo.KeyPressCode == -2)
                {
                    // 切换为大写字母
                    InitButtons(DtoModel.VirtualKeyboard.KeyboardStatus.Upper);
                }
                else if (keyPressInfo.KeyPressCode == -3)
                {
                    // 切换为数字符号键盘
                    InitButtons(DtoModel.VirtualKeyboard.KeyboardStatus.Number);
                    CurrentKeyboardLetterStatus = DtoModel.VirtualKeyboard.KeyboardStatus.Number;
                }
                else if (keyPressInfo.KeyPressCode == -4)
                {
                    // 恢复上次状态
                    InitButtons(CurrentKeyboardLetterStatus);
                }
                #endregion
            }
            else
            {
                #region 正常按键处理
                // Other codes go to KeyboardUtil.PressShiftKeyCmbination when PressShift is set,
                // and to PressKeyOne otherwise. The nullable code is cast to int only after the
                // null check above.
                if (keyPressInfo.PressShift)
                {
                    KeyboardUtil.PressShiftKeyCmbination((int)keyPressInfo.KeyPressCode);
                }
                else
                {
                    KeyboardUtil.PressKeyOne((int)keyPressInfo.KeyPressCode);
                }
                #endregion
            }
        }
    }
}
