/*
 * Applies replicated item messages to the EF Core set of TItem: it inserts or updates single items
 * or batches by Id, mapping message data through AutoMapper, and deletes items by Id. Each method
 * first loads the matching rows, then changes them in the context and ends with one
 * SaveChangesAsync, so each call commits its own work.
 */
using AutoMapper;
using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.Bus.Contracts;
using dalrimex.CustomField.Core.Domain.Items;
using dalrimex.CustomField.Core.Domain.Items.Specifications;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace dalrimex.CustomField.Core.Bus.Replication.Items;

public class ItemConsumerServiceBase<TItem>(
    DbContext dbContext,
    IMapper mapper) : IItemConsumerService
    where TItem : class, IItem
{
    protected readonly DbContext DbContext = dbContext;
    protected readonly IMapper Mapper = mapper;

    public virtual async Task<IItem> AddOrUpdateAsync<TMessage>(TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IItem
    {
        var dbEntity = await DbContext.Set<TItem>()
            .WithSpecification(new ItemByIdSpec(message.Id))
            .FirstOrDefaultAsync(cancellationToken);

        if (dbEntity == null)
        {
            dbEntity = Mapper.Map<TItem>(message);
            await DbContext.AddAsync(dbEntity, cancellationToken);
        }
        else
        {
            // Mapping onto the tracked entity lets change tracking detect the modified properties,
            // so no explicit Update call is needed.
            Mapper.Map(message, dbEntity);
        }

        await DbContext.SaveChangesAsync(cancellationToken);

        return dbEntity;
    }

    public virtual async Task<(IEnumerable<IItem> created, IEnumerable<IItem> updated)> AddOrUpdateRangeAsync<TMessage, TData>(TMessage message,
        CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData>
        where TData : IItem
    {
        // Loads all existing rows whose Id appears in the batch in one query, so the upsert does
        // not query once per item.
        var dbEntities = await DbContext.Set<TItem>()
            .Where(x => message.Data.Select(y => y.Id).Contains(x.Id))
            .ToListAsync(cancellationToken);
        
        // This query is deferred and runs again at each use. It stays consistent because
        // dbEntities is not changed in between. For example, with batch Ids {A, B} and only A
        // stored, B is added and A is updated.
        var toAdd = message.Data.Where(x => !dbEntities.Exists(y => x.Id == y.Id));
        var added = Mapper.Map<IEnumerable<TItem>>(toAdd);
        var updated = new List<TItem>();

        foreach (var entityToUpdate in message.Data.Except(toAdd))
        {
            // First cannot fail here: any item left after Except had a matching Id in dbEntities.
            var dbEntity = dbEntities.First(s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, dbEntity);
            updated.Add(dbEntity);
        }

        await DbContext.AddRangeAsync(added, cancellationToken);
        await DbContext.SaveChangesAsync(cancellationToken);

        return (added, updated);
    }

    public virtual async Task<bool> RemoveAsync(Guid id,
        CancellationToken cancellationToken)
    {
        var dbEntity = await DbContext.Set<TItem>()
            .WithSpecification(new ItemByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken);

        if (dbEntity != null)
        {
            DbContext.Remove(dbEntity);
            await DbContext.SaveChangesAsync(cancellationToken);
        }

        // Returns true even when no row matched; a missing Id is simply skipped without saving.
        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids,
        CancellationToken cancellationToken)
    {
        var dbEntities = await DbContext.Set<TItem>()
            .WithSpecification(new ItemByIdSpec(ids))
            .ToListAsync(cancellationToken);

        // If no Ids match, the list is empty and the following save has nothing to write.
        DbContext.RemoveRange(dbEntities);

        await DbContext.SaveChangesAsync(cancellationToken);

        return true;
    }
}
