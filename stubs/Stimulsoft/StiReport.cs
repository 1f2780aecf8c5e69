// Stand-in for Stimulsoft's StiReport (Stimulsoft.Report) and its dictionary's data sources
// (Stimulsoft.Report.Dictionary): a report layout kept as plain XML,
//   <Report><DataSource Name="..."><Parameter Name="..." Type="8" /></DataSource></Report>
// (Type: the parameter's SQL type code). Only what the code calls; no rendering.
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
        }

        /// <summary>The report's data sources, each with its parameters.</summary>
        public List<StiDataSource> DataSources { get; private set; }

        /// <summary>Reads a layout saved as bytes.</summary>
        public void Load(byte[] bytes)
        {
            XElement root;
            using (var stream = new MemoryStream(bytes))
            {
                root = XElement.Load(stream);
            }
            DataSources = root.Elements("DataSource").Select(ds => new StiDataSource
            {
                Name = (string)ds.Attribute("Name"),
                Parameters = ds.Elements("Parameter").Select(p => new StiDataParameter
                {
                    Name = (string)p.Attribute("Name"),
                    Type = (int?)p.Attribute("Type") ?? 0
                }).ToList()
            }).ToList();
        }
    }
}

namespace Stimulsoft.Report.Dictionary
{
    public class StiDataSource
    {
        public StiDataSource()
        {
            Parameters = new List<StiDataParameter>();
        }

        public string Name { get; set; }

        public List<StiDataParameter> Parameters { get; set; }
    }

    public class StiDataParameter
    {
        public string Name { get; set; }

        /// <summary>The parameter's SQL type code.</summary>
        public int Type { get; set; }
    }
}
