// Build tool for programs that run under Mono and use EF4 (System.Data.Objects): copies Mono's
// System.Data.Entity.dll and adds the embedded resources it asks for by name and lacks (the
// CSDL/SSDL/MSL schemas, the provider manifest schema, the canonical function definitions and
// SQL Server's provider manifest and store schemas). They are taken, under the same names, from
// the served EntityFramework 6.4.4 package. EF 6's SQL Server manifest also knows hierarchyid,
// which EF4 does not: that type and every function naming it are dropped from the copy.
// Usage: MonoDataEntity <source dll> <EntityFramework.dll> <EntityFramework.SqlServer.dll> <target dll>
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Mono.Cecil;

namespace MonoDataEntity
{
    static class Program
    {
        const string Prefix = "System.Data.Resources.";
        const string Manifest = "System.Data.Resources.SqlClient.SqlProviderServices.ProviderManifest.xml";

        static int Main(string[] args)
        {
            if (args.Length != 4) { Console.Error.WriteLine("usage: MonoDataEntity <source dll> <EntityFramework.dll> <EntityFramework.SqlServer.dll> <target dll>"); return 2; }
            string target = args[3];
            if (File.Exists(target) && args.Take(3).All(a => File.GetLastWriteTimeUtc(target) > File.GetLastWriteTimeUtc(a))) return 0;
            using (var asm = AssemblyDefinition.ReadAssembly(args[0]))
            {
                var have = asm.MainModule.Resources.Select(r => r.Name).ToList();
                foreach (string donor in new[] { args[1], args[2] })
                {
                    using (var ef = AssemblyDefinition.ReadAssembly(donor))
                    {
                        foreach (var res in ef.MainModule.Resources.OfType<EmbeddedResource>())
                        {
                            if (!res.Name.StartsWith(Prefix) || have.Contains(res.Name)) continue;
                            byte[] data = res.GetResourceData();
                            if (res.Name == Manifest) data = WithoutHierarchyId(data);
                            asm.MainModule.Resources.Add(new EmbeddedResource(res.Name, ManifestResourceAttributes.Public, data));
                        }
                    }
                }
                asm.Write(target);
            }
            return 0;
        }

        static byte[] WithoutHierarchyId(byte[] manifest)
        {
            XDocument doc;
            using (var s = new MemoryStream(manifest)) doc = XDocument.Load(s);
            doc.Descendants().Where(e => e.Name.LocalName == "Type" && (string)e.Attribute("Name") == "hierarchyid").Remove();
            doc.Descendants().Where(e => e.Name.LocalName == "Function" && e.ToString().IndexOf("HierarchyId", StringComparison.OrdinalIgnoreCase) >= 0).Remove();
            using (var s = new MemoryStream())
            {
                doc.Save(s);
                return s.ToArray();
            }
        }
    }
}
