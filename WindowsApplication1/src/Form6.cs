/*
 * Converts the first page of the PDF in sFileName to a 300 dpi PNG by running Ghostscript as a
 * child process. The work starts in Shown, so the wait label is on screen first. GetGhostscript
 * picks the executable, and the result goes back through sFileName and DialogResult.
 */
namespace WindowsApplication1
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// PDFの1ページ目を Ghostscript で一時PNG(300dpi)に変換する。
    /// 成功時は sFileName を画像のパスにして OK、失敗時はメッセージを出して Cancel。
    /// </summary>
    public class Form6 : Form
    {
        public string sFileName;
        private Label label1;

        public Form6()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Ghostscript のコマンド。レジストリの GS_DLL があればその横の gswin32c/gswin64c。
        /// </summary>
        private static string GetGhostscript()
        {
            string gs = "gs";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\GPL Ghostscript");
            if (key != null)
            {
                // Each subkey with GS_DLL overwrites gs, so the last one listed wins; without the
                // key, plain "gs" is left to PATH lookup. Example: ...\bin\gsdll64.dll becomes
                // ...\bin\gswin64c.exe.
                foreach (string version in key.GetSubKeyNames())
                {
                    string dll = key.OpenSubKey(version).GetValue("GS_DLL") as string;
                    if (dll != null)
                    {
                        gs = Path.Combine(Path.GetDirectoryName(dll), Path.GetFileName(dll).Replace("gsdll", "gswin").Replace(".dll", "c.exe"));
                    }
                }
            }

            return gs;
        }

        private void Form6_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Refresh paints the label before the blocking wait.
            this.Refresh();
            // A fixed name in the temp folder, so each conversion overwrites the previous image.
            string sImage = Path.Combine(Path.GetTempPath(), "wolfdocpdf.png");
            string sMessage;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(GetGhostscript());
                psi.Arguments = "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=png16m -r300 -dFirstPage=1 -dLastPage=1 -sOutputFile=\"" + sImage + "\" \"" + this.sFileName + "\"";
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = true;
                using (Process p = Process.Start(psi))
                {
                    // Ghostscript はエラーを標準出力に出す
                    sMessage = p.StandardOutput.ReadToEnd();
                    // Output is read to its end before waiting, so a full pipe can't block
                    // Ghostscript.
                    p.WaitForExit();
                    if (p.ExitCode == 0)
                    {
                        this.sFileName = sImage;
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                sMessage = ex.Message;
            }

            // Only the first line of output or the exception message is shown, and sFileName keeps
            // the PDF path.
            MessageBox.Show("PDFファイルの変換に失敗しました。\r\n" + sMessage.Split('\n')[0], "BRILELIX");
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "PDFファイルを画像に変換しています...";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(280, 40);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Form6";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PDF読込";
            this.Shown += new EventHandler(this.Form6_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
