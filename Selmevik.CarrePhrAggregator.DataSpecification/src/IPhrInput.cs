namespace Selmevik.CarrePhrAggregator.DataSpecification
{
    /// <summary>
    /// A source of PHR data; Rum makes one of every exported implementation it finds.
    /// </summary>
    public interface IPhrInput
    {
        SourceIdentifier Source { get; }

        PhrData GetData(PatientIdentifier p);
    }
}
