using System;

namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// Explicit values fixed so stored or mapped numbers keep their meaning.
/// </summary>
public enum DateKind
{
    DateOnly = 0, // Datum (nur Datum)
    TimeOnly = 1  // Zeit (nur Uhrzeit)
}
