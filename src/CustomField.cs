/*
 * Maps each field kind to the interface type that represents it, then derives kind lists by
 * checking which mapped interfaces extend a list or label interface. The derived lists are built
 * once, when the class is initialized. Static field initializers run in textual order, so the
 * dictionary must stay declared above the fields that query it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using dalrimex.CustomField.Core.Domain.Fields.Labels;

namespace dalrimex.CustomField.Core;

public static class CustomField
{
    public static readonly IReadOnlyDictionary<FieldKind, Type> FieldTypesByFieldKind
        = new Dictionary<FieldKind, Type>
        {
            [FieldKind.CheckBox] = typeof(ICheckBox),
            [FieldKind.Country] = typeof(ICountry),
            [FieldKind.Date] = typeof(IDate),
            [FieldKind.Hour] = typeof(IHour),
            [FieldKind.Email] = typeof(IEmail),
            [FieldKind.Numeric] = typeof(INumeric),
            [FieldKind.Integer] = typeof(IInteger),
            [FieldKind.Text] = typeof(IText),
            [FieldKind.TextArea] = typeof(ITextArea),
            [FieldKind.Html] = typeof(IHtml),
            [FieldKind.Radio] = typeof(IRadio),
            [FieldKind.Select] = typeof(ISelect)
        };

    /// <summary>
    /// Holds the kinds whose mapped interface is assignable to IFieldList.
    /// </summary>
    public static readonly IReadOnlyList<FieldKind> FieldKindList =
        FieldTypesByFieldKind
            .Where(x => typeof(IFieldList).IsAssignableFrom(x.Value))
            .Select(x => x.Key)
            .ToList();

    /// <summary>
    /// Holds the kinds whose mapped interface is assignable to ILabel.
    /// </summary>
    public static readonly IReadOnlyList<FieldKind> WithoutValueFieldKinds =
        FieldTypesByFieldKind
            .Where(x => typeof(ILabel).IsAssignableFrom(x.Value))
            .Select(x => x.Key)
            .ToList();

    /// <summary>
    /// Holds a fixed list that is not derived from the map, so a new kind must be added here by
    /// hand.
    /// </summary>
    public static readonly IReadOnlyList<FieldKind> FieldKindToTicks =
    [
        FieldKind.Date,
        FieldKind.Hour
    ];
}
