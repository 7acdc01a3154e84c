// Stand-in for the report generator of the reporting library NineRays.Reporting, which no registry
// serves. It is no renderer: a template is plain UTF-8 text in which {Source.Path} stands for the
// value of a data source's property path ({Source.Path,-20} pads it as string.Format does), and the
// lines between "{foreach Name in Source.Path}" and "{end}" repeat for each item of that list, the
// item being the data source Name inside. The result is a document of text lines that the views
// show and print through WinForms' print preview.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace NineRays.Reporting.Components
{
    public class ReportGenerator
    {
        private static readonly Regex Field = new Regex(@"\{([^{}\s,]+)(,-?\d+)?\}");
        private static readonly Regex Foreach = new Regex(@"^\s*\{foreach (\w+) in ([^{}\s]+)\}\s*$");
        private static readonly Regex End = new Regex(@"^\s*\{end\}\s*$");

        private string[] template;

        public ReportGenerator()
        {
            DataSources = new Dictionary<string, object>();
        }

        /// <summary>The objects the template's fields name, by name.</summary>
        public IDictionary<string, object> DataSources { get; private set; }

        public void LoadTemplate(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream", "Шаблон отчета не найден");
            using (var reader = new StreamReader(stream, Encoding.UTF8))
                template = reader.ReadToEnd().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
        }

        /// <summary>Fills the template from the data sources.</summary>
        public ReportDocument Generate()
        {
            if (template == null)
                throw new InvalidOperationException("Шаблон отчета не загружен");
            var lines = new List<string>();
            Fill(0, template.Length, new Dictionary<string, object>(DataSources), lines);
            return new ReportDocument(lines);
        }

        private void Fill(int from, int to, IDictionary<string, object> sources, IList<string> lines)
        {
            for (int i = from; i < to; i++)
            {
                var loop = Foreach.Match(template[i]);
                if (!loop.Success)
                {
                    // A value of several lines (an order's text) gives lines of their own.
                    foreach (var line in Field.Replace(template[i], m => Format(Resolve(m.Groups[1].Value, sources), m.Groups[2].Value)).Split('\n'))
                        lines.Add(line.TrimEnd('\r'));
                    continue;
                }
                int end = FindEnd(i);
                var items = Resolve(loop.Groups[2].Value, sources) as IEnumerable;
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        var inner = new Dictionary<string, object>(sources);
                        inner[loop.Groups[1].Value] = item;
                        Fill(i + 1, end, inner, lines);
                    }
                }
                i = end;
            }
        }

        private int FindEnd(int start)
        {
            int depth = 0;
            for (int i = start + 1; i < template.Length; i++)
            {
                if (Foreach.IsMatch(template[i])) depth++;
                else if (End.IsMatch(template[i]) && depth-- == 0) return i;
            }
            throw new InvalidDataException(string.Format("Шаблон: нет {{end}} для строки {0}", start + 1));
        }

        /// <summary>The first name is a data source, the rest are its public properties or fields; a null on the way gives null.</summary>
        private static object Resolve(string path, IDictionary<string, object> sources)
        {
            var names = path.Split('.');
            object value;
            if (!sources.TryGetValue(names[0], out value))
                throw new InvalidDataException(string.Format("Шаблон: нет источника данных '{0}'", names[0]));
            foreach (var name in names.Skip(1))
            {
                if (value == null) return null;
                var type = value.GetType();
                var property = type.GetProperty(name);
                var field = property == null ? type.GetField(name) : null;
                if (property == null && field == null)
                    throw new InvalidDataException(string.Format("Шаблон: у {0} нет поля '{1}' ({2})", type.Name, name, path));
                value = property != null ? property.GetValue(value, null) : field.GetValue(value);
            }
            return value;
        }

        private static string Format(object value, string alignment)
        {
            string text;
            if (value == null) text = string.Empty;
            else if (value is DateTime) text = ((DateTime)value).ToString("dd.MM.yyyy");
            else if (value is bool) text = (bool)value ? "да" : "нет";
            else if (value is IEnumerable && !(value is string)) text = string.Join(", ", ((IEnumerable)value).Cast<object>());
            else text = value.ToString();
            return string.Format("{0" + alignment + "}", text);
        }
    }
}
