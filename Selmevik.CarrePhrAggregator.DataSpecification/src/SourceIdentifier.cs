/*
 * Identifies a data source by a Guid and a name; both are plain settable properties, and the name
 * starts null.
 */
using System;

namespace Selmevik.CarrePhrAggregator.DataSpecification
{
    public class SourceIdentifier
    {
        private Guid _internalId;
        private string _sourceName;

        public Guid InternalId { get => _internalId; set => _internalId = value; }
        public string SourceName { get => _sourceName; set => _sourceName = value; }
    }
}
