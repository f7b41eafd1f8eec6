/*
 * Groups the data units from one source for one patient; all three references start null, so the
 * Data list must be assigned before items are added.
 */
using System.Collections.Generic;

namespace Selmevik.CarrePhrAggregator.DataSpecification
{
    public class PhrData
    {
        private PatientIdentifier _patient;
        private SourceIdentifier _source;
        private List<DataUnit> _data;

        public PatientIdentifier Patient { get => _patient; set => _patient = value; }
        public SourceIdentifier Source { get => _source; set => _source = value; }
        public List<DataUnit> Data { get => _data; set => _data = value; }
    }
}
