using AutoMapper;
using dalrimex.CustomField.Core.Bus.Replication.Fields;
using dalrimex.CustomField.Core.Bus.Replication.Forms;
using dalrimex.CustomField.Core.Bus.Replication.Items;
using dalrimex.CustomField.Core.Bus.Saga.Fields;
using dalrimex.CustomField.Core.Bus.Saga.Forms;
using dalrimex.CustomField.Core.Bus.Saga.Items;
using dalrimex.CustomField.Core.Bus.Saga.Sections;
using dalrimex.CustomField.Core.Bus.Saga.SubSections;
using dalrimex.CustomField.Core.Domain.Fields;

namespace dalrimex.CustomField.Example;

/// <summary>
/// Maps each message that the library stores onto its entity.
/// </summary>
public class MappingProfile : Profile
{
    public MappingProfile()
    {
        CreateMap<FormEvent.Created, Form>();
        CreateMap<FormEvent.Updated, Form>();
        CreateMap<FormGetAll.Data, Form>();
        CreateMap<SectionGetAll.Data, Section>();
        CreateMap<SubSectionGetAll.Data, SubSection>();
        CreateMap<ItemEvent.Created, Item>();
        CreateMap<ItemEvent.Updated, Item>();
        CreateMap<ItemGetAll.Data, Item>();
        MapField<FieldEvent.Created>();
        MapField<FieldEvent.Updated>();
        MapField<FieldGetAll.Data>();
    }

    /// <summary>
    /// A field message becomes a new object of the class of its Kind, or is mapped onto the stored
    /// field it updates, with that class's own members.
    /// </summary>
    private void MapField<TMessage>() where TMessage : IField
    {
        foreach (var type in Field.ClassByKind.Values)
        {
            CreateMap(typeof(TMessage), type);
        }

        CreateMap<TMessage, Field>().ConvertUsing((message, field, context) =>
        {
            var target = field ?? (Field)Activator.CreateInstance(Field.ClassByKind[message.Kind])!;
            return (Field)context.Mapper.Map(message, target, typeof(TMessage), target.GetType());
        });
    }
}
