/*
 * Prints pending file requests once at startup and then closes. On load it calls Module1.DBInit
 * and queries pending requests for the configured office and the Module1.GblCentro distribution
 * centre, oldest first. For each row it writes the print id and the client and agent names into
 * shared Module1 fields, then prints a TIF file whose path is built from settings. Closing the
 * form calls Module1.Dbclose. Minimizing hides the form to the tray icon, and double-clicking the
 * icon restores it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace ExpePrint
{
    public partial class FrmInicio : Form
    {
        public FrmInicio()
        {
            Load += new EventHandler(FrmInicio_Load);
            Move += new EventHandler(FrmInicio_Move);
            FormClosing += new FormClosingEventHandler(FrmInicio_FormClosing);
            InitializeComponent();
        }

        private void FrmInicio_Load(object sender, EventArgs e)
        {
            this.AlertControl1.Show(this, "Inicio de Impresion", "Iniciando");

            Module1.DBInit();

            Module1.QryStr = "SELECT id_Impresion AS Impresion,i.cliente AS Expediente, LANLELIN.dbo.nombre_Persona(i.gestor) as Gestor, LANLELIN.dbo.nombre_Cliente(i.cliente) AS Cliente FROM DBCOBRANZA.dbo.Impresion_Expedientes i " +
                          "JOIN LANLELIN.dbo.Personal p ON p.persona = Gestor " +
                          "JOIN DBCOBRANZA.dbo.Usuarios_Equipos U ON p.persona = u.usuario  " +
                          " AND  u.Id_Sub_Centro_Cobranza = @Oficina" +
                          " JOIN Sucursales S ON p.sucursal = s.sucursal " +
                          "WHERE s.centro_Distribucion = @Centro AND estado = 'Pendiente' ORDER BY fecha_solicitud";

            SqlDataAdapter myAdapter = new SqlDataAdapter(Module1.QryStr, Module1.CnnSQL);
            // A null office or centre is passed as DBNull, and in SQL an equality test against
            // NULL is never true, so the query would return no rows.
            myAdapter.SelectCommand.Parameters.AddWithValue("@Oficina", (object)My.MySettingsProperty.Settings.Oficina ?? DBNull.Value);
            myAdapter.SelectCommand.Parameters.AddWithValue("@Centro", (object)Module1.GblCentro ?? DBNull.Value);
            DataTable myTable = new DataTable();

            myTable.Clear();
            myAdapter.Fill(myTable);
            foreach (DataRow rowdata in myTable.Rows)
            {
                // These shared fields are overwritten on each row, so after the loop they hold the
                // last row's values.
                Module1.Impresion = Conversions.ToInteger(rowdata["impresion"]);
                Module1.GblNombre_Cliente = Conversions.ToString(rowdata["Cliente"]);
                Module1.GblNombre_Gestor = Conversions.ToString(rowdata["Gestor"]);

                this.AlertControl1.Show(this, "Imprimiendo: " + Conversions.ToString(Module1.Impresion), "Imprimiendo..");

                // With Ruta_Images "e:\images\" and file 123, the path becomes
                // "e:\images\C123.TIF". The setting is concatenated directly, so it must end with
                // a separator.
                Module1.PrintTiffDocument(string.Format("{0}C{1}.TIF", My.MySettingsProperty.Settings.Ruta_Images, rowdata["expediente"]));
            }

            myAdapter.Dispose();
            myTable.Dispose();
            // With no pending rows, the form closes straight after loading, and FormClosing calls
            // Module1.Dbclose.
            Close();
        }

        private void Notificador_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void FrmInicio_Move(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                // The balloon timeout is in milliseconds.
                Notificador.ShowBalloonTip(300, "Impresión Expedientes", "Imprimiendo Expedientes", ToolTipIcon.Info);
            }
        }

        private void FrmInicio_FormClosing(object sender, FormClosingEventArgs e)
        {
            Module1.Dbclose();
        }
    }
}
