/*
 * Holds one timestamped reading with its name, value and ontologic name, as settable properties
 * with no checks.
 */
using System;

namespace Selmevik.CarrePhrAggregator.DataSpecification
{
    public class DataUnit
    {
        private DateTime _datetime;
        private string _name;
        private object _value;
        private string _ontologicName;

        public DateTime Datetime { get => _datetime; set => _datetime = value; }
        public string Name { get => _name; set => _name = value; }
        /// <summary>
        /// Typed as object, so callers must cast to whatever type was stored.
        /// </summary>
        public object Value { get => _value; set => _value = value; }
        public string OntologicName { get => _ontologicName; set => _ontologicName = value; }
    }
}
