namespace ExpePrint
{
    partial class FrmInicio
    {
        private System.ComponentModel.IContainer components;

        internal DevExpress.XtraBars.Alerter.AlertControl AlertControl1;

        internal System.Windows.Forms.NotifyIcon Notificador;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInicio));
            this.AlertControl1 = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.Notificador = new System.Windows.Forms.NotifyIcon(this.components);
            this.SuspendLayout();
            // 
            // Notificador
            // 
            this.Notificador.Icon = (System.Drawing.Icon)resources.GetObject("Notificador.Icon");
            this.Notificador.Text = "Impresión Expedientes";
            this.Notificador.Visible = true;
            this.Notificador.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Notificador_MouseDoubleClick);
            // 
            // FrmInicio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(313, 82);
            this.Name = "FrmInicio";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impresión Expedientes Crédito";
            this.ResumeLayout(false);
        }
    }
}
