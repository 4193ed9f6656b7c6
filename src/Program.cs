/*
 * Starts the Windows Forms application on SelectForm after routing unhandled exceptions from the
 * UI thread and from the AppDomain to a message box showing the error text and stack trace.
 */
using System;
using System.Windows.Forms;

namespace ZacCe
{
    static class Program
    {

        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ShowErrorMessage(e.Exception, "Application_ThreadExceptionによる例外通知です。");
        }
        public static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not be an Exception, so anything else is
            // not shown.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
                ShowErrorMessage(ex, "Application_UnhandledExceptionによる例外通知です。");
        }
        public static void ShowErrorMessage(Exception ex, string extraMessage)
        {
            MessageBox.Show(
                extraMessage + " \n――――――――\n\nエラーが発生しました。開発元にお知らせください\n\n【エラー内容】\n" + ex.Message +
                "\n\n【スタックトレース】\n" + ex.StackTrace);
        }
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The handlers are attached before Application.Run so that exceptions raised while the
            // form runs are reported.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += Application_UnhandledException;
            Application.Run(new SelectForm());
            
        }
    }
}
