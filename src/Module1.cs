/*
 * Holds shared state for printing: one open SQL connection, the branch's distribution centre, the
 * current request id in Impresion and the client and gestor names. DBInit opens the connection and
 * reads the centre, and it has to run before PrintTiffDocument, which reuses that connection once
 * printing ends. PrintTiffDocument prints every TIFF page under a header built from the two names,
 * then marks request Impresion as printed.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Microsoft.VisualBasic.CompilerServices;

namespace ExpePrint
{
    internal static class Module1
    {
        public static string QryStr;
        public static SqlConnection CnnSQL;
        public static string GblCentro;
        public static int Impresion;
        public static string GblNombre_Cliente;
        public static string GblNombre_Gestor;

        public static void DBInit()
        {
            CnnSQL = new SqlConnection(ConfigurationManager.ConnectionStrings["ExpePrint"].ConnectionString);
            // The connection stays open for the rest of the process, so later commands run on it
            // without reopening.
            CnnSQL.Open();

            // The distribution centre of the configured branch; no such branch leaves it null.
            SqlCommand cmd = new SqlCommand("SELECT centro_Distribucion FROM Sucursales WHERE sucursal = @Sucursal", CnnSQL);
            cmd.Parameters.AddWithValue("@Sucursal", My.MySettingsProperty.Settings.Sucursal);
            GblCentro = Conversions.ToString(cmd.ExecuteScalar());
            cmd.Dispose();
        }

        public static void Dbclose()
        {
            CnnSQL.Close();
        }

        public static void PrintTiffDocument(string fileName)
        {
            Image tiff = Image.FromFile(fileName);
            int pages = tiff.GetFrameCount(FrameDimension.Page);
            int page = 0;
            PrintDocument doc = new PrintDocument();

            // One printed page per TIFF page, with the client and gestor over the image.
            doc.PrintPage += (sender, e) =>
            {
                // The frame is selected first so that tiff.Width and tiff.Height below describe
                // the current page.
                tiff.SelectActiveFrame(FrameDimension.Page, page);
                Rectangle area = e.MarginBounds;
                Font font = new Font("Arial", 10);
                e.Graphics.DrawString("Cliente: " + GblNombre_Cliente + "   Gestor: " + GblNombre_Gestor, font, Brushes.Black, area.Left, area.Top);
                int top = area.Top + font.Height;
                // Fits the page into the margins below the header without distortion; e.g. a
                // 1700x2200 image in a space 650 wide and 884 high gives min(0.382, 0.402) = 0.382
                // and is drawn at about 650x841.
                float scale = Math.Min((float)area.Width / tiff.Width, (float)(area.Bottom - top) / tiff.Height);
                e.Graphics.DrawImage(tiff, area.Left, top, tiff.Width * scale, tiff.Height * scale);
                font.Dispose();
                page += 1;
                // The page counter sits outside the handler, so it persists between calls; with 3
                // pages the third call sets it to 3 and printing stops.
                e.HasMorePages = page < pages;
            };
            doc.Print();
            doc.Dispose();
            // The image is disposed only after Print returns, because the handler reads it on
            // every page.
            tiff.Dispose();

            // Marks the request printed so that the 'Pendiente' query leaves it out.
            SqlCommand cmd = new SqlCommand("UPDATE DBCOBRANZA.dbo.Impresion_Expedientes SET estado = 'Impreso' WHERE id_Impresion = @Impresion", CnnSQL);
            cmd.Parameters.AddWithValue("@Impresion", Impresion);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
    }
}
