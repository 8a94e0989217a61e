/*
 * Runs the whole program against the database from the "ExpePrint" connection string and checks
 * the states of requests 1 to 4 and the new PDF files under HOME. RunProgram resets the requests,
 * sets the branch and the image folder, runs the app until it exits and then polls the folder.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ExpePrint.My;
using Xunit;

public class PrintJobTests
{
    static readonly string PdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");

    /// <summary>
    /// Uses its own short-lived connection, apart from the program's, and returns the first column
    /// of the first row.
    /// </summary>
    static object Sql(string text)
    {
        using (SqlConnection cnn = new SqlConnection(ConfigurationManager.ConnectionStrings["ExpePrint"].ConnectionString))
        {
            cnn.Open();
            return new SqlCommand(text, cnn).ExecuteScalar();
        }
    }

    // Runs the program on tests/data.sql; gives the states of requests 1 to 4 and the new PDFs, oldest first.
    static (string States, string[] Pdfs) RunProgram(string sucursal, int expectedPdfs)
    {
        Sql("UPDATE Impresion_Expedientes SET estado = 'Pendiente' WHERE id_Impresion < 4");
        Directory.CreateDirectory(PdfFolder);
        // Files already in the folder are left out later, so only this run's output counts.
        string[] before = Directory.GetFiles(PdfFolder);
        MySettings.Default.Ruta_Images = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data") + "/";
        MySettings.Default.Sucursal = sucursal;

        MyApplication.Main(new string[0]);

        string[] pdfs = null;
        for (int wait = 0; wait < 30; wait++)
        {
            Thread.Sleep(1000);
            pdfs = Directory.GetFiles(PdfFolder).Except(before).OrderBy(File.GetLastWriteTimeUtc).ToArray();
            // Waits at least four seconds and at most thirty, so late files still count; with 0
            // expected it still waits four seconds to catch any output.
            if (pdfs.Length >= expectedPdfs && wait >= 3)
                break;
        }
        string states = string.Join(",", Enumerable.Range(1, 4).Select(id => Sql("SELECT estado FROM Impresion_Expedientes WHERE id_Impresion = " + id)));
        return (states, pdfs);
    }

    [Fact]
    public void PrintsThePendingRequestsOfTheBranchOldestFirst()
    {
        var result = RunProgram("146", 2);

        Assert.Equal("Impreso,Impreso,Pendiente,Impreso", result.States);
        // \b keeps /Pages from matching, so each count is the pages of one PDF: two, then one.
        Assert.Equal(new[] { 2, 1 }, result.Pdfs.Select(pdf => Regex.Matches(File.ReadAllText(pdf), @"/Type\s*/Page\b").Count));
    }

    [Fact]
    public void UnknownBranchPrintsNothing()
    {
        var result = RunProgram("999", 0);

        Assert.Equal("Pendiente,Pendiente,Pendiente,Impreso", result.States);
        Assert.Empty(result.Pdfs);
    }
}
