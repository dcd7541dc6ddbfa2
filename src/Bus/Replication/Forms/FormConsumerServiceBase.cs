/*
 * Applies replicated form messages to the local EF Core store for one form entity type, creating,
 * updating or deleting rows by Id. Each method loads matching entities through the shared
 * DbContext and either copies message fields onto them with AutoMapper or maps new entities. Each
 * call then commits with one SaveChangesAsync.
 */
using AutoMapper;
using dalrimex.Bus.Contracts;
using Microsoft.EntityFrameworkCore;
using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.CustomField.Core.Domain.Forms;
using dalrimex.CustomField.Core.Domain.Forms.Specifications;

namespace dalrimex.CustomField.Core.Bus.Replication.Forms;

public class FormConsumerServiceBase<TForm> : IFormConsumerService
    where TForm : class, IForm
{
    protected readonly DbContext DbContext;
    protected readonly IMapper Mapper;

    public FormConsumerServiceBase(DbContext dbContext, IMapper mapper)
    {
        DbContext = dbContext;
        Mapper = mapper;
    }

    public virtual async Task<IForm> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
        where TMessage : IForm
    {
        var entityToUpdate = await DbContext.Set<TForm>()
            .WithSpecification(new FormByIdSpec(message.Id))
            .FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

        // A stored row is updated in place so that change tracking issues an UPDATE; otherwise a
        // new TForm is mapped and added, giving an INSERT.
        if (entityToUpdate != null)
        {
            Mapper.Map(message, entityToUpdate);
        }
        else
        {
            entityToUpdate = Mapper.Map<TForm>(message);

            await DbContext.AddAsync(entityToUpdate, cancellationToken).ConfigureAwait(false);
        }
        await DbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        
        return entityToUpdate;
    }

    public virtual async
        Task<(IEnumerable<IForm> created, IEnumerable<IForm> updated)> AddOrUpdateRangeAsync<
            TMessage, TData>(TMessage message, CancellationToken cancellationToken)
        where TMessage : IDataMessage<TData> where TData : IForm
    {
        // Only forms whose Id appears in message.Data are loaded; any Id not found here is treated
        // as a creation.
        var dbEntities = await DbContext.Set<TForm>()
            .Where(x => message.Data.Select(y => y.Id)
                .Contains(x.Id))
            .ToListAsync(cancellationToken).ConfigureAwait(false);

        // For example, with message Ids A, B and C where only A is stored, newData holds B and C
        // and the loop below updates A.
        var newData = message.Data.Where(x => !dbEntities.Exists(y =>
            x.Id == y.Id));
        var addedEntities = Mapper.Map<IEnumerable<TForm>>(newData);
        var updatedEntities = new List<TForm>();

        foreach (var entityToUpdate in message.Data.Except(newData))
        {
            // First cannot fail here, because every item left after the Except has an Id that
            // matched a loaded entity.
            var entityFromDb = dbEntities.First(s => s.Id == entityToUpdate.Id);
            Mapper.Map(entityToUpdate, entityFromDb);
            updatedEntities.Add(entityFromDb);
        }

        await DbContext.AddRangeAsync(addedEntities, cancellationToken).ConfigureAwait(false);
        await DbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

        return (addedEntities, updatedEntities);
    }

    public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
    {
        var entityToDelete = await DbContext.Set<TForm>()
            .WithSpecification(new FormByIdSpec(id))
            .FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);

        if (entityToDelete != null)
        {
            DbContext.Remove(entityToDelete);
            await DbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }

        // Returns true even when no row had the Id, so a missing form counts as already removed.
        return true;
    }

    public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
    {
        var entities = await DbContext.Set<TForm>()
            .WithSpecification(new FormByIdSpec(ids))
            .ToListAsync(cancellationToken).ConfigureAwait(false);
        // Ids with no stored row are ignored, and SaveChangesAsync still runs when nothing
        // matched.
        DbContext.RemoveRange(entities);
        await DbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        
        return true;
    }
}
