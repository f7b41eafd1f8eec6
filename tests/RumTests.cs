/*
 * Tests Rum against three plug-ins in the test assembly: one with a set Source, one whose Source
 * is null and one abstract. The discovery test expects only the first to yield data, with the same
 * patient object passed through and the result tagged with its Guid. Another test hands Rum a
 * source directly. The last test serializes two records with ToXml and reads them back by XPath,
 * in input order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Selmevik.CarrePhrAggregator.DataSpecification;
using Xunit;

namespace Selmevik.CarrePhrAggregator.Rum.Tests
{
    public class SetUpSource : IPhrInput
    {
        public static readonly Guid Id = new Guid("11111111-2222-3333-4444-555555555555");

        public SourceIdentifier Source { get; } = new SourceIdentifier { InternalId = Id, SourceName = "Set up" };

        public PhrData GetData(PatientIdentifier p)
        {
            return new PhrData { Patient = p, Source = Source, Data = new List<DataUnit>() };
        }
    }

    public class NotSetUpSource : IPhrInput
    {
        /// <summary>
        /// A null Source marks a plug-in the discovery test expects Rum to leave out; its GetData
        /// also leaves PhrData.Source unset.
        /// </summary>
        public SourceIdentifier Source => null;

        public PhrData GetData(PatientIdentifier p)
        {
            return new PhrData { Patient = p, Data = new List<DataUnit>() };
        }
    }

    /// <summary>
    /// Being abstract, it cannot be instantiated, and the single-result assertion expects discovery
    /// to pass over it.
    /// </summary>
    public abstract class AbstractSource : IPhrInput
    {
        public abstract SourceIdentifier Source { get; }

        public abstract PhrData GetData(PatientIdentifier p);
    }

    public class RumTests
    {
        private readonly PatientIdentifier _patient = new PatientIdentifier { InternalId = Guid.NewGuid() };

        [Fact]
        public void CollectsFromEveryPluginWhoseSourceIsSet()
        {
            // A native library beside the plug-ins holds no managed types.
            var native = Path.Combine(Path.GetDirectoryName(typeof(Rum).Assembly.Location), "native.dll");
            // The file exists only from just before the constructor to right after it, so it
            // matters only to what Rum does while constructing; the test expects that to finish
            // without throwing.
            File.WriteAllBytes(native, new byte[] { 0x4D, 0x5A });
            var rum = new Rum();
            File.Delete(native);

            var result = rum.GetPatientData(_patient);

            // Assert.Single fails unless exactly one PhrData comes back, so the other two plug-ins
            // must add nothing.
            var data = Assert.Single(result);
            Assert.Same(_patient, data.Patient);
            Assert.Equal(SetUpSource.Id, data.Source.InternalId);
        }

        [Fact]
        public void GetsDataFromOneGivenSource()
        {
            var data = new Rum().GetPatientData(_patient, new SetUpSource());

            Assert.Same(_patient, data.Patient);
            Assert.Equal(SetUpSource.Id, data.Source.InternalId);
        }

        [Fact]
        public void ToXmlHoldsPatientsSourcesAndValues()
        {
            var other = new PatientIdentifier { InternalId = Guid.NewGuid() };
            var input = new List<PhrData>
            {
                new PhrData
                {
                    Patient = _patient,
                    Source = new SourceIdentifier { SourceName = "Scale" },
                    Data = new List<DataUnit> { new DataUnit { Name = "Weight", Value = 72.5 } }
                },
                new PhrData
                {
                    Patient = other,
                    Source = new SourceIdentifier { SourceName = "Diary" },
                    Data = new List<DataUnit> { new DataUnit { Name = "Mood", Value = "calm" } }
                }
            };

            var document = Rum.ToXml(input);

            var items = document.SelectNodes("/ArrayOfPhrData/PhrData");
            Assert.Equal(2, items.Count);
            // The items follow input order, and each Guid is compared in its default ToString
            // form.
            Assert.Equal(_patient.InternalId.ToString(), items[0].SelectSingleNode("Patient/InternalId").InnerText);
            Assert.Equal("Scale", items[0].SelectSingleNode("Source/SourceName").InnerText);
            // Value holds a double in one record and a string in the other, and both are read back
            // as plain element text.
            Assert.Equal("72.5", items[0].SelectSingleNode("Data/DataUnit/Value").InnerText);
            Assert.Equal(other.InternalId.ToString(), items[1].SelectSingleNode("Patient/InternalId").InnerText);
            Assert.Equal("Diary", items[1].SelectSingleNode("Source/SourceName").InnerText);
            Assert.Equal("calm", items[1].SelectSingleNode("Data/DataUnit/Value").InnerText);
        }
    }
}
