/*
 * Builds the EF Core model. The context adds the uuid-ossp extension and the enums, then applies
 * every configuration class in this assembly; each one binds one of the library's generic
 * configurations to an example entity. Field and its kind classes share one table, with Kind as
 * the discriminator.
 */
using dalrimex.CustomField.Core;
using dalrimex.CustomField.Core.Configuration;
using dalrimex.CustomField.Core.Persistence;
using dalrimex.CustomField.Core.Persistence.Fields;
using dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;
using dalrimex.CustomField.Core.Persistence.Fields.FieldLists;
using dalrimex.CustomField.Core.Persistence.Fields.Labels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Example;

public class CustomFieldDbContext(DbContextOptions<CustomFieldDbContext> options) : DbContext(options)
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // uuid_generate_v4(), the default of every Id column, comes from uuid-ossp.
        modelBuilder.HasPostgresExtension("uuid-ossp");
        // The same schema Build registers the enums under on the data source; the two must agree.
        modelBuilder.UseCustomFieldEnums(Constants.Postgres.Schema);
        // Picks up each configuration class below by reflection, so a new entity needs only its
        // class here, with a parameterless constructor.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(CustomFieldDbContext).Assembly);
    }
}

public class FormEntityConfiguration : FormConfiguration<Form>;

public class SectionEntityConfiguration : SectionConfiguration<Section>;

public class SubSectionEntityConfiguration : SubSectionConfiguration<SubSection>;

public class ItemEntityConfiguration : ItemConfiguration<Item>;

public class FieldEntityConfiguration : FieldConfiguration<Field>
{
    public override void Configure(EntityTypeBuilder<Field> builder)
    {
        base.Configure(builder);
        // Each kind's class gets its FieldKind as its discriminator value, so a row whose Kind is
        // TextArea is read back as a TextAreaField.
        var discriminator = builder.HasDiscriminator(x => x.Kind);
        foreach (var (kind, type) in Field.ClassByKind)
        {
            discriminator.HasValue(type, kind);
        }
    }
}

public class CheckBoxFieldConfiguration : CheckBoxConfiguration<CheckBoxField>;

public class CountryFieldConfiguration : CountryConfiguration<CountryField>;

public class DateFieldConfiguration : DateConfiguration<DateField>;

public class HourFieldConfiguration : HourConfiguration<HourField>;

public class EmailFieldConfiguration : EmailConfiguration<EmailField>;

public class TextFieldConfiguration : TextConfiguration<TextField>;

public class SelectFieldConfiguration : SelectConfiguration<SelectField>;

public class NumericFieldConfiguration : NumericConfiguration<NumericField>;

public class IntegerFieldConfiguration : IntegerConfiguration<IntegerField>;

public class TextAreaFieldConfiguration : TextAreaConfiguration<TextAreaField>;

public class HtmlFieldConfiguration : HtmlConfiguration<HtmlField>;

public class RadioFieldConfiguration : RadioConfiguration<RadioField>;
