using System;
using System.Windows.Forms;

namespace LorvaTix.Popups
{
    /// <summary>
    /// 弹窗帮助：加载提示、消息框和对话框。
    /// Callers run on worker threads too; every window is made and shown on the main window's
    /// thread.
    /// </summary>
    public static class FormShowHelper
    {
        private static FormLoading formLoading;

        /// <summary>
        /// Runs the call on the thread of the first open form (the main window) when the caller is
        /// on another thread, and waits for its result.
        /// </summary>
        private static T OnUIThread<T>(Func<T> func)
        {
            Control main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.InvokeRequired)
            {
                return (T)main.Invoke(func);
            }
            return func();
        }

        /// <summary>
        /// 显示加载提示，最多显示ms毫秒；之前的提示先关闭
        /// </summary>
        public static void ShowLoadingForm(string msg, int ms, bool topMost)
        {
            OnUIThread(() =>
            {
                CloseLoading();
                formLoading = new FormLoading(msg, ms);
                formLoading.TopMost = topMost;
                formLoading.Show();
                // Painted at once, as the caller may keep this thread busy after the call.
                formLoading.Refresh();
                return true;
            });
        }

        /// <summary>
        /// 关闭加载提示
        /// </summary>
        public static void CloseLoadingForm()
        {
            OnUIThread(CloseLoading);
        }

        private static bool CloseLoading()
        {
            if (formLoading != null && !formLoading.IsDisposed)
            {
                formLoading.Close();
            }
            formLoading = null;
            return true;
        }

        public static DialogResult ShowMessage(string text, string caption = null, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            return OnUIThread(() => MessageBox.Show(text, caption ?? string.Empty, buttons, icon));
        }

        /// <summary>
        /// 以指定边框模态显示窗体
        /// </summary>
        public static DialogResult ShowDialog(Form form, FormBorderStyle formBorderStyle)
        {
            return OnUIThread(() =>
            {
                form.FormBorderStyle = formBorderStyle;
                form.StartPosition = FormStartPosition.CenterParent;
                return form.ShowDialog();
            });
        }
    }
}
