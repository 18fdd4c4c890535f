using System;
using System.Reflection;
using System.Windows.Forms;

namespace Medo.Windows.Forms {
    /// <summary>
    /// A modal About dialog with the calling program's name and version and its web address.
    /// </summary>
    public static class AboutBox {

        public static DialogResult ShowDialog(IWin32Window owner, Uri uri) {
            // The calling assembly is the program itself, whichever assembly started the process.
            AssemblyName name = Assembly.GetCallingAssembly().GetName();
            using (Form frm = new Form())
            using (Label lblText = new Label())
            using (Button btnOk = new Button()) {
                lblText.Dock = DockStyle.Fill;
                lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lblText.Text = name.Name + Environment.NewLine + name.Version + Environment.NewLine + uri;
                btnOk.Dock = DockStyle.Bottom;
                btnOk.Text = "OK";
                btnOk.DialogResult = DialogResult.OK;
                frm.Controls.Add(lblText);
                frm.Controls.Add(btnOk);
                frm.AcceptButton = btnOk;
                frm.ClientSize = new System.Drawing.Size(240, 120);
                frm.Text = "About " + name.Name;
                return frm.ShowDialog(owner);
            }
        }

    }
}
