// Stand-in for DevExpress's AlertControl, which no registry here serves: a small window
// owned by the form, with the caption as title and the text inside, closing after a few seconds.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertControl : Component
    {
        public AlertControl(IContainer container)
        {
            container.Add(this);
        }

        public void Show(Form owner, string caption, string text)
        {
            Form alert = new Form { Text = caption, Owner = owner, Width = 250, Height = 80, ShowInTaskbar = false };
            alert.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill });
            Timer timer = new Timer { Interval = 3000, Enabled = true };
            timer.Tick += (sender, e) => { timer.Dispose(); alert.Close(); };
            alert.Show();
        }
    }
}
