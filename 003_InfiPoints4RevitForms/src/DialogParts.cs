using System;
using System.Globalization;
using System.Windows.Forms;

namespace InfiPoints4RevitForms
{
    /// <summary>
    /// What the import and settings dialogs share: their OK / Cancel buttons, the Browse buttons
    /// and reading a number as typed.
    /// </summary>
    internal static class DialogParts
    {
        /// <summary>
        /// Adds OK (which runs onOK) and Cancel at the right edge, below y.
        /// </summary>
        public static void AddOkCancel(Form form, Int32 right, Int32 y, EventHandler onOK)
        {
            Button btnOK = new Button { Name = "btnOK", Text = "OK" };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            btnOK.SetBounds(right - 180, y + 5, 85, 28);
            btnCancel.SetBounds(right - 85, y + 5, 85, 28);
            btnOK.Click += onOK;
            form.Controls.Add(btnOK);
            form.Controls.Add(btnCancel);
            form.AcceptButton = btnOK;
            form.CancelButton = btnCancel;
        }

        /// <summary>
        /// Lets the user pick a file (bFile) or a folder into the text box.
        /// </summary>
        public static void Browse(IWin32Window owner, TextBox txt, Boolean bFile)
        {
            if (bFile)
            {
                using (OpenFileDialog dlg = new OpenFileDialog { FileName = txt.Text })
                {
                    if (dlg.ShowDialog(owner) == DialogResult.OK)
                    {
                        txt.Text = dlg.FileName;
                    }
                }
                return;
            }
            using (FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = txt.Text })
            {
                if (dlg.ShowDialog(owner) == DialogResult.OK)
                {
                    txt.Text = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// A number typed with a point or a comma as its decimal separator.
        /// </summary>
        public static Boolean TryReadNumber(String sText, out Double d)
        {
            return Double.TryParse(sText.Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }
    }
}
