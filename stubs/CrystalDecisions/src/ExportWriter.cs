// Stand-in for the Crystal Reports engine (not served by any registry): writes the rows that a
// report holds as a plain file of the export format asked for - delimited text, tab-separated
// text, plain text, HTML, XML, an Excel XML workbook, RTF (rich text and Word) or a one-column
// PDF. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    internal static class ExportWriter
    {
        public static void Write(ExportOptions options, string fileName, List<string[]> rows)
        {
            switch (options.ExportFormatType)
            {
                // ExportMode and the section options are ignored here, while Crystal Reports
                // applies them to what it writes.
                case ExportFormatType.CharacterSeparatedValues:
                    var csv = options.ExportFormatOptions as CharacterSeparatedValuesFormatOptions ?? new CharacterSeparatedValuesFormatOptions();
                    string d = csv.Delimiter ?? string.Empty;
                    WriteLines(fileName, rows.Select(r => string.Join(csv.SeparatorText ?? string.Empty,
                        r.Select(v => d + (d.Length > 0 ? v.Replace(d, d + d) : v) + d))));
                    break;
                case ExportFormatType.TabSeperatedText:
                    WriteLines(fileName, rows.Select(r => string.Join("\t", r)));
                    break;
                // CharactersPerInch and LinesPerPage are ignored, so the rows are not paged as
                // Crystal Reports pages its text output.
                case ExportFormatType.Text:
                    WriteLines(fileName, rows.Select(r => string.Join(" ", r)));
                    break;
                // HTMLFormatOptions are ignored and one table goes to the disk file; Crystal
                // Reports uses them for the file name, folder and page split.
                case ExportFormatType.HTML32:
                case ExportFormatType.HTML40:
                    var html = new StringBuilder("<html><body><table>\n");
                    foreach (var r in rows)
                    {
                        html.Append("<tr>").Append(string.Concat(r.Select(v => "<td>" + WebUtility.HtmlEncode(v) + "</td>"))).Append("</tr>\n");
                    }
                    File.WriteAllText(fileName, html.Append("</table></body></html>\n").ToString());
                    break;
                case ExportFormatType.Xml:
                    WriteXml(fileName, false, rows);
                    break;
                // Crystal Reports writes a binary Excel workbook; here XML spreadsheet text is
                // written and ExcelFormatOptions are ignored.
                case ExportFormatType.Excel:
                case ExportFormatType.ExcelRecord:
                    WriteXml(fileName, true, rows);
                    break;
                // Both formats get the same plain RTF listing; nothing of the report's layout is
                // drawn as in Crystal Reports.
                case ExportFormatType.RichText:
                case ExportFormatType.WordForWindows:
                    var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20" + "\n");
                    foreach (var r in rows)
                    {
                        rtf.Append(string.Join(@"\tab ", r.Select(RtfText))).Append(@"\par" + "\n");
                    }
                    File.WriteAllText(fileName, rtf.Append("}\n").ToString(), Encoding.ASCII);
                    break;
                // A text listing in one font, not the report's layout as Crystal Reports renders
                // it.
                case ExportFormatType.PortableDocFormat:
                    WritePdf(fileName, rows.Select(r => string.Join("  ", r)).ToList());
                    break;
                default:
                    throw new NotSupportedException("Export format not supported: " + options.ExportFormatType);
            }
        }

        private static void WriteLines(string fileName, IEnumerable<string> lines)
        {
            File.WriteAllLines(fileName, lines);
        }

        /// <summary>Plain XML, or an Excel XML workbook (one row a line, one cell a value).</summary>
        private static void WriteXml(string fileName, bool workbook, List<string[]> rows)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (var w = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                if (workbook)
                {
                    w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                    w.WriteStartElement("Workbook", ss);
                    w.WriteStartElement("Worksheet", ss);
                    w.WriteAttributeString("ss", "Name", ss, "Report");
                    w.WriteStartElement("Table", ss);
                }
                else
                {
                    w.WriteStartElement("Report");
                }
                foreach (var r in rows)
                {
                    w.WriteStartElement("Row", workbook ? ss : null);
                    foreach (var v in r)
                    {
                        if (workbook)
                        {
                            w.WriteStartElement("Cell", ss);
                            w.WriteStartElement("Data", ss);
                            w.WriteAttributeString("ss", "Type", ss, "String");
                            w.WriteString(v ?? string.Empty);
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        else
                        {
                            w.WriteElementString("Value", v ?? string.Empty);
                        }
                    }
                    w.WriteEndElement();
                }
                w.WriteEndDocument();
            }
        }

        private static string RtfText(string v)
        {
            var sb = new StringBuilder();
            foreach (char c in v ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c > 127) sb.Append(@"\u").Append((int)c).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>A PDF 1.4 file: the lines in Helvetica, 60 lines a page.</summary>
        private static void WritePdf(string fileName, List<string> lines)
        {
            const int perPage = 60;
            int pages = Math.Max(1, (lines.Count + perPage - 1) / perPage);
            var objects = new List<string>();
            // 1 catalog, 2 pages, 3 font, then a page and its content per page.
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(p => (4 + 2 * p) + " 0 R")) + "] /Count " + pages + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int p = 0; p < pages; p++)
            {
                var content = new StringBuilder("BT /F1 9 Tf 11 TL 36 806 Td\n");
                foreach (var line in lines.Skip(p * perPage).Take(perPage))
                {
                    content.Append('(').Append(PdfText(line)).Append(") Tj T*\n");
                }
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            var enc = Encoding.GetEncoding(1252);
            using (var fs = File.Create(fileName))
            {
                var offsets = new List<long>();
                Action<string> put = s => { var b = enc.GetBytes(s); fs.Write(b, 0, b.Length); };
                put("%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(fs.Position);
                    put((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = fs.Position;
                put("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var o in offsets)
                {
                    put(o.ToString("D10") + " 00000 n \n");
                }
                put("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }

        private static string PdfText(string v)
        {
            return (v ?? string.Empty).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }
    }
}
