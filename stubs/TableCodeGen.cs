// Replacement for the TableCodeGen plug-in: turns a CSV table into the C# source of a class with
// one public field per header column, typed from the first data row (int, float, else string).
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.VisualBasic.FileIO;

public static class TableCodeGen
{
    public static string Generate(string csvText, string className)
    {
        // The header and the first row are read as CSV: a quoted cell may hold commas, and "" is one quote.
        using var parser = new TextFieldParser(new StringReader(csvText)) { HasFieldsEnclosedInQuotes = true };
        parser.SetDelimiters(",");
        string[] header = parser.ReadFields();
        string[] first = parser.ReadFields() ?? new string[0];
        var sb = new StringBuilder();
        sb.AppendLine("public class " + className);
        sb.AppendLine("{");
        for (int i = 0; i < header.Length; i++)
        {
            string cell = i < first.Length ? first[i].Trim() : "";
            string type = int.TryParse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture, out _) ? "int"
                : float.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? "float" : "string";
            sb.AppendLine("\tpublic " + type + " " + header[i].Trim() + ";");
        }
        sb.AppendLine("}");
        return sb.ToString();
    }
}
