// Stand-in for the TaskDialog of the commercial DevComponents DotNetBar suite: shows a modal
// MessageBox and returns the pressed button.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Maps the dialog onto a Windows Forms MessageBox: the twelve icons collapse onto four
    /// MessageBox icons, and the button flags give only OK or Yes/No, with Yes alone or No alone
    /// falling back to OK.
    /// </summary>
    public enum eTaskDialogIcon
    {
        Accept,
        CheckMark,
        CheckMark2,
        ConfirmShield,
        Error,
        Exclamation,
        Information,
        Information2,
        NoEntry,
        Question,
        Stop,
        Warning
    }

    [Flags]
    public enum eTaskDialogButton
    {
        Ok = 1,
        OK = Ok,
        Yes = 2,
        No = 4,
        YesNo = Yes | No
    }

    public enum eTaskDialogResult
    {
        None,
        Ok,
        Yes,
        No
    }

    public enum eTaskDialogBackgroundColor
    {
        Default,
        White
    }

    public class TaskDialogInfo
    {
        public TaskDialogInfo(string title, eTaskDialogIcon icon, string header, string text, eTaskDialogButton buttons,
            eTaskDialogBackgroundColor color)
        {
            Title = title;
            TaskDialogIcon = icon;
            Header = header;
            Text = text;
            // The color argument is dropped, so every dialog keeps the system MessageBox
            // background, whereas DotNetBar's TaskDialog paints the chosen background color.
            DialogButtons = buttons;
        }

        public string Title { get; }

        public eTaskDialogIcon TaskDialogIcon { get; }

        public string Header { get; }

        public string Text { get; }

        public eTaskDialogButton DialogButtons { get; }

        /// <summary>Kept only: the message box is modal to the active window anyway.</summary>
        public bool TopMost { get; set; }
    }

    public static class TaskDialog
    {
        public static eTaskDialogResult Show(string title, eTaskDialogIcon icon, string header, string text,
            eTaskDialogButton buttons, eTaskDialogBackgroundColor color)
        {
            return Show(new TaskDialogInfo(title, icon, header, text, buttons, color));
        }

        /// <summary>The header is shown above the text, separated by an empty line.</summary>
        public static eTaskDialogResult Show(TaskDialogInfo info)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            if ((info.DialogButtons & eTaskDialogButton.YesNo) == eTaskDialogButton.YesNo)
            {
                buttons = MessageBoxButtons.YesNo;
            }
            string message = string.IsNullOrEmpty(info.Header) ? info.Text : info.Header + Environment.NewLine + Environment.NewLine + info.Text;
            switch (MessageBox.Show(message, info.Title, buttons, ToMessageBoxIcon(info.TaskDialogIcon)))
            {
                case DialogResult.OK:
                    return eTaskDialogResult.Ok;
                case DialogResult.Yes:
                    return eTaskDialogResult.Yes;
                case DialogResult.No:
                    return eTaskDialogResult.No;
                default:
                    return eTaskDialogResult.None;
            }
        }

        private static MessageBoxIcon ToMessageBoxIcon(eTaskDialogIcon icon)
        {
            switch (icon)
            {
                case eTaskDialogIcon.Error:
                case eTaskDialogIcon.NoEntry:
                case eTaskDialogIcon.Stop:
                    return MessageBoxIcon.Error;
                case eTaskDialogIcon.Exclamation:
                case eTaskDialogIcon.Warning:
                    return MessageBoxIcon.Warning;
                case eTaskDialogIcon.Question:
                case eTaskDialogIcon.ConfirmShield:
                    return MessageBoxIcon.Question;
                default:
                    return MessageBoxIcon.Information;
            }
        }
    }
}
