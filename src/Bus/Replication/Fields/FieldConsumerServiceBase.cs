/*
 * Replicates field records from bus messages into an Entity Framework store, for one concrete
 * field type. Upserts look up stored rows by id, map new messages into fresh entities, map changed
 * ones onto the tracked entities, then save once. Removals delete whatever rows match and report
 * true whether or not anything was found. Every operation is virtual so derived services can
 * override it.
 */
using Ardalis.Specification.EntityFrameworkCore;
using AutoMapper;
using dalrimex.Bus.Contracts;
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Fields.Specifications;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.CustomField.Core.Bus.Replication.Fields;

public class FieldConsumerServiceBase<TField> : IFieldConsumerService
    where TField : class, IField
{
    protected readonly DbContext DbContext;
    protected readonly IMapper Mapper;

    public FieldConsumerServiceBase(DbContext dbContext, IMapper mapper)
    {
        DbContext = dbContext;
        Mapper = mapper;
    }

    public virtual async Task<IField> AddOrUpdateAsync<TMessage>(TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IField
    {
        var dbEntity = await DbContext.Set<TField>()
            .WithSpecification(new FieldByIdSpec(message.Id))
            .FirstOrDefaultAsync(cancellationToken);

        // No stored row means a new entity is mapped and added; otherwise the message is mapped
        // onto the tracked entity and saved through change tracking.
        if (dbEntity == null)
        {
            dbEntity = Mapper.Map<TField>(message);
            await DbContext.AddAsync(dbEntity, cancellationToken);
        }
        else
        {
            Mapper.Map(message, dbEntity);
        }

        await DbContext.SaveChangesAsync(cancellationToken);

        return dbEntity;
    }

    public virtual async Task<(IEnumerable<IField> created, IEnumerable<IField> updated)>
        AddOrUpdateRangeAsync<TMessage, TData>(TMessage message,
            CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : IField
    {
        var dbEntities = await DbContext.Set<TField>()
            .Where(x => message.Data.Select(y => y.Id).Contains(x.Id))
            .ToListAsync(cancellationToken);

        // This query is lazy and is re-run against dbEntities each time it is enumerated. For
        // example, ids A and B with only B stored gives inserts {A} and updates {B}.
        var entitiesToInsert = message.Data
            .Where(x => !dbEntities.Exists(y => x.Id == y.Id));

        var insertedEntities = Mapper.Map<IEnumerable<TField>>(entitiesToInsert);

        var updatedEntities = new List<TField>();

        // Except also drops duplicates by default equality, so an item repeated in the message is
        // updated once.
        foreach (var entityToUpdate in message.Data.Except(entitiesToInsert))
        {
            // First cannot miss here, because every item left after Except has a stored match.
            var dbEntityToUpdate = dbEntities.First(s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, dbEntityToUpdate);

            updatedEntities.Add(dbEntityToUpdate);
        }

        await DbContext.AddRangeAsync(insertedEntities, cancellationToken);

        await DbContext.SaveChangesAsync(cancellationToken);

        return (insertedEntities, updatedEntities);
    }


    public virtual async Task<bool> RemoveAsync(Guid id,
        CancellationToken cancellationToken)
    {
        var dbEntity = await DbContext.Set<TField>()
            .WithSpecification(new FieldByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken);

        // An unknown id changes nothing, and the method still returns true.
        if (dbEntity != null)
        {
            DbContext.Remove(dbEntity);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids,
        CancellationToken cancellationToken)
    {
        // An empty id list deletes nothing, but SaveChanges still runs and true is returned.
        DbContext.RemoveRange(await DbContext.Set<TField>()
            .WithSpecification(new FieldByIdSpec(ids))
            .ToListAsync(cancellationToken));

        await DbContext.SaveChangesAsync(cancellationToken);

        return true;
    }
}
