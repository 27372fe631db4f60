/// <summary>
/// Kinds of requirement, with none as the first member and so the zero default.
/// </summary>
public enum RequirementType
{
    none, currency, distance, blueprints, challenge, bundle, series
}
