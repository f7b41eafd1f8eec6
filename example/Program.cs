/*
 * Writes PHR data for a fresh random patient to the console as XML twice. The first output is what
 * Rum gathers from every source it finds itself. The second is what one given SampleScale returns,
 * wrapped in a one-item list because ToXml takes a list. SampleScale builds its two readings anew
 * on each GetData call, stamped with the current time.
 */
using System;
using System.Collections.Generic;
using Selmevik.CarrePhrAggregator.DataSpecification;
using Selmevik.CarrePhrAggregator.Rum;

namespace Example
{
    /// <summary>
    /// A sample source plug-in, as a caller writes one: Rum finds it because this program's
    /// assembly lies next to Rum's.
    /// </summary>
    public class SampleScale : IPhrInput
    {
        /// <summary>
        /// A fixed Guid gives every instance and every run the same source identity.
        /// </summary>
        public SourceIdentifier Source { get; } = new SourceIdentifier { InternalId = new Guid("5a3b1e2c-0000-4000-8000-000000000001"), SourceName = "Sample scale" };

        public PhrData GetData(PatientIdentifier p)
        {
            return new PhrData
            {
                Patient = p,
                Source = Source,
                Data = new List<DataUnit>
                {
                    new DataUnit { Datetime = DateTime.Now, Name = "Weight", Value = 72.5, OntologicName = "BodyWeight" },
                    new DataUnit { Datetime = DateTime.Now, Name = "Pulse", Value = 64, OntologicName = "HeartRate" }
                }
            };
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var rum = new Rum();
            var patient = new PatientIdentifier { InternalId = Guid.NewGuid() };
            Rum.ToXml(rum.GetPatientData(patient)).Save(Console.Out);
            Console.WriteLine();
            // Passing an instance directly skips discovery and yields one PhrData rather than a
            // list.
            var one = rum.GetPatientData(patient, new SampleScale());
            Rum.ToXml(new List<PhrData> { one }).Save(Console.Out);
            Console.WriteLine();
        }
    }
}
