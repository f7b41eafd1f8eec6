/*
 * Identifies a patient by a single Guid, which is Guid.Empty until set.
 */
using System;

namespace Selmevik.CarrePhrAggregator.DataSpecification
{
    public class PatientIdentifier
    {
        private Guid _internalId;

        public Guid InternalId { get => _internalId; set => _internalId = value; }

        
    } 
}
