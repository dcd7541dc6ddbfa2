/*
 * Applies replicated section messages to an Entity Framework store for one section entity type,
 * through single and batch upserts and deletes. Each method loads existing rows by id, then maps
 * the message onto a new entity or onto the tracked one, and commits with one SaveChangesAsync per
 * call. AutoMapper profiles decide which message fields reach the entity.
 */
using Ardalis.Specification.EntityFrameworkCore;
using AutoMapper;
using dalrimex.Bus.Contracts;
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.CustomField.Core.Domain.Sections;
using dalrimex.CustomField.Core.Domain.Sections.Specifications;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.CustomField.Core.Bus.Replication.Sections;

public class SectionConsumerServiceBase<TSection> : ISectionConsumerService
    where TSection : class, ISection
{
    protected readonly DbContext DbContext;
    protected readonly IMapper Mapper;

    public SectionConsumerServiceBase(DbContext dbContext, IMapper mapper)
    {
        DbContext = dbContext;
        Mapper = mapper;
    }

    public virtual async Task<ISection> AddOrUpdateAsync<TMessage>(TMessage message,
        CancellationToken cancellationToken)
        where TMessage : ISection
    {
        var entity =
            await DbContext.Set<TSection>().WithSpecification(new SectionByIdSpec(message.Id))
                .FirstOrDefaultAsync(cancellationToken);

        ISection entityToAddOrUpdate;
        // No row with the message id means insert. Otherwise the tracked row is updated in place.
        if (entity == null)
        {
            entityToAddOrUpdate = Mapper.Map<TSection>(message);
            await DbContext.AddAsync(entityToAddOrUpdate, cancellationToken);
        }
        else
        {
            entityToAddOrUpdate = entity;
            // Mapping onto the tracked instance lets change tracking detect modified properties,
            // so no explicit Update call is needed.
            Mapper.Map(message, entityToAddOrUpdate);
        }

        await DbContext.SaveChangesAsync(cancellationToken);

        return entityToAddOrUpdate;
    }

    public virtual async Task<(IEnumerable<ISection> created, IEnumerable<ISection> updated)>
        AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : ISection
    {
        // One query fetches every stored row whose id appears in the batch.
        var dbEntities = await DbContext.Set<TSection>().Where(x => message.Data.Select(d => d.Id).Contains(x.Id))
            .ToListAsync(cancellationToken);
        // Example: with batch ids A and B where only B is stored, A is mapped as new and B is
        // mapped onto its loaded row.
        var itemsToAdd = message.Data
            .Where(x => !dbEntities.Exists(y => x.Id == y.Id));
        var addedItems = Mapper.Map<IEnumerable<TSection>>(itemsToAdd);

        var updatedItems = new List<TSection>();
        foreach (var entityToUpdate in message.Data.Except(itemsToAdd))
        {
            var entity = dbEntities.First(s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, entity);
            updatedItems.Add(entity);
        }

        // Only new entities are added. Updated ones are already tracked and are saved by the same
        // SaveChangesAsync.
        await DbContext.AddRangeAsync(addedItems, cancellationToken);
        await DbContext.SaveChangesAsync(cancellationToken);

        return (addedItems, updatedItems);
    }

    public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
    {
        var entity = await DbContext.Set<TSection>().WithSpecification(new SectionByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken);
        if (entity is not null)
        {
            DbContext.Remove(entity);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        // Returns true even when no row matched, so deleting a missing id counts as handled.
        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
    {
        var entities =
            await DbContext.Set<TSection>().WithSpecification(new SectionByIdSpec(ids))
                .ToListAsync(cancellationToken);
        // An empty result removes nothing, but SaveChangesAsync still runs.
        DbContext.RemoveRange(entities);
        await DbContext.SaveChangesAsync(cancellationToken);

        return true;
    }
}
