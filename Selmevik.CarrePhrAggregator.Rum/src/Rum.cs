using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Selmevik.CarrePhrAggregator.DataSpecification;

namespace Selmevik.CarrePhrAggregator.Rum
{
    /// <summary>
    /// Holds one instance of every exported IPhrInput type found in the DLLs next to this assembly,
    /// created once at construction.
    /// </summary>
    public class Rum
    {
        private readonly List<IPhrInput> _availablePhrs = new List<IPhrInput>();

        public Rum()
        {
            // Takes the folder of this assembly's own file, wherever the program is run from.
            var path = Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "");
            var files = Directory.GetFiles(path, "*.dll");
            var reflectionResults = files.Where(file =>
            {
                // A native library next to the assemblies is no managed assembly and is skipped.
                try
                {
                    AssemblyName.GetAssemblyName(file);
                    return true;
                }
                catch (BadImageFormatException)
                {
                    return false;
                }
            }).Select(file =>
            {
                var asm = Assembly.LoadFile(file);
                return asm.GetExportedTypes().Select(type => new {asm, type});
            }).SelectMany(i => i).Where(i => typeof (IPhrInput).IsAssignableFrom(i.type) && i.type != typeof(IPhrInput) && !i.type.IsAbstract);
            // Abstract types and interfaces are skipped; each other matching type needs a public
            // parameterless constructor, and a failing constructor throws and stops construction.
            _availablePhrs.AddRange(reflectionResults.Select(i => (IPhrInput) Activator.CreateInstance(i.type)));
        }

        public List<PhrData> GetPatientData(PatientIdentifier p)
        {
            var result = new List<PhrData>();
            foreach (var phr in _availablePhrs)
            {
                // A plugin with a null Source counts as not set up and is left out.
                if (phr.Source != null)
                {
                    result.Add(phr.GetData(p));
                }
            }
            return result;
        }

        public static XmlDocument ToXml(List<PhrData> input)
        {
            var x = new XmlSerializer(typeof(List<PhrData>));
            var s = new MemoryStream();
            x.Serialize(s, input);
            var d = new XmlDocument();
            // Rewinds the stream so the serialized bytes are read from the start.
            s.Position = 0;
            d.LoadXml(Encoding.UTF8.GetString(s.ToArray()));
            return d;
        }

        public PhrData GetPatientData(PatientIdentifier p, IPhrInput phrInput)
        {
            return phrInput.GetData(p);
        }
    }
}
