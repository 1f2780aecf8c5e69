// Stand-in for Stimulsoft's StiReport (Stimulsoft.Report) and its dictionary's data sources
// (Stimulsoft.Report.Dictionary): a report layout kept as plain XML,
//   <Report Name="...">
//     <Database Name="..." ConnectionString="..." />
//     <DataSource Name="..."><Parameter Name="..." Type="8" /></DataSource>
//   </Report>
// (Type: the parameter's SQL type code). Only what the code calls; no rendering: compiling gives
// the report itself, and its "document" is its layout.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    public class StiReport
    {
        public StiReport()
        {
            DataSources = new List<StiDataSource>();
            Dictionary = new StiDictionary();
        }

        public string ReportName { get; set; }

        /// <summary>The report's data sources, each with its parameters.</summary>
        public List<StiDataSource> DataSources { get; private set; }

        /// <summary>The report's databases.</summary>
        public StiDictionary Dictionary { get; private set; }

        /// <summary>The compiled report (set by Compile); the stand-in compiles a report to itself.</summary>
        public StiReport CompiledReport { get; private set; }

        public void Compile()
        {
            CompiledReport = this;
        }

        /// <summary>Reads a layout saved as bytes.</summary>
        public void Load(byte[] bytes)
        {
            XElement root;
            using (var stream = new MemoryStream(bytes))
            {
                root = XElement.Load(stream);
            }
            ReportName = (string)root.Attribute("Name");
            Dictionary = new StiDictionary
            {
                Databases = root.Elements("Database").Select(d => new StiSqlDatabase
                {
                    Name = (string)d.Attribute("Name"),
                    ConnectionString = (string)d.Attribute("ConnectionString")
                }).ToList()
            };
            DataSources = root.Elements("DataSource").Select(ds => new StiDataSource
            {
                Name = (string)ds.Attribute("Name"),
                Dictionary = Dictionary,
                Parameters = ds.Elements("Parameter").Select(p => new StiDataParameter
                {
                    Name = (string)p.Attribute("Name"),
                    Type = (int?)p.Attribute("Type") ?? 0
                }).ToList()
            }).ToList();
        }

        /// <summary>The layout as bytes, as Load reads it.</summary>
        public byte[] SaveToByteArray()
        {
            var root = new XElement("Report",
                ReportName == null ? null : new XAttribute("Name", ReportName),
                Dictionary.Databases.Select(d => new XElement("Database", new XAttribute("Name", d.Name ?? string.Empty), new XAttribute("ConnectionString", d.ConnectionString ?? string.Empty))),
                DataSources.Select(ds => new XElement("DataSource", new XAttribute("Name", ds.Name ?? string.Empty),
                    ds.Parameters.Select(p => new XElement("Parameter", new XAttribute("Name", p.Name ?? string.Empty), new XAttribute("Type", p.Type))))));
            using (var stream = new MemoryStream())
            {
                root.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>The rendered document as bytes; nothing is rendered, so it is the layout.</summary>
        public byte[] SaveDocumentToByteArray()
        {
            return SaveToByteArray();
        }
    }
}

namespace Stimulsoft.Report.Dictionary
{
    public class StiDictionary
    {
        public StiDictionary()
        {
            Databases = new List<StiSqlDatabase>();
        }

        public List<StiSqlDatabase> Databases { get; set; }
    }

    public class StiSqlDatabase
    {
        public string Name { get; set; }

        public string ConnectionString { get; set; }
    }

    public class StiDataSource
    {
        public StiDataSource()
        {
            Parameters = new List<StiDataParameter>();
            Dictionary = new StiDictionary();
        }

        public string Name { get; set; }

        /// <summary>The dictionary of the report the data source belongs to.</summary>
        public StiDictionary Dictionary { get; set; }

        public List<StiDataParameter> Parameters { get; set; }
    }

    public class StiDataParameter
    {
        public string Name { get; set; }

        /// <summary>The parameter's SQL type code.</summary>
        public int Type { get; set; }

        /// <summary>The value the data source is read with.</summary>
        public object ParameterValue { get; set; }
    }
}
