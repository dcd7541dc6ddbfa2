/*
 * Writes replicated sub-section messages into an EF Core DbContext for one entity type, using
 * AutoMapper to turn each message into a new row or copy it onto an existing one. The single and
 * batch upserts first load existing rows by id. They then map onto the tracked rows or add new
 * ones, and save once. The removals delete whichever matching rows exist. Each call saves its own
 * changes before returning.
 */
using AutoMapper;
using Ardalis.Specification.EntityFrameworkCore;
using dalrimex.Bus.Contracts;
using dalrimex.CustomField.Core.Domain.SubSections;
using dalrimex.CustomField.Core.Domain.SubSections.Specifications;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.CustomField.Core.Bus.Replication.SubSections;

public class SubSectionConsumerServiceBase<TSubSection>(DbContext dbContext, IMapper mapper) : ISubSectionConsumerService
	where TSubSection : class, ISubSection
{
	protected readonly DbContext DbContext = dbContext;
	protected readonly IMapper Mapper = mapper;

	public virtual async Task<ISubSection> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken)
		where TMessage : ISubSection
	{
		// The found row is tracked, so mapping onto it below is saved as an update without calling
		// Update.
		var entity = await DbContext.Set<TSubSection>().WithSpecification(new SubSectionByIdSpec(message.Id))
			.FirstOrDefaultAsync(cancellationToken);

		if (entity == null)
		{
			entity = Mapper.Map<TSubSection>(message);
			await DbContext.AddAsync(entity, cancellationToken);
		}
		else
		{
			Mapper.Map(message, entity);
		}

		await DbContext.SaveChangesAsync(cancellationToken);

		return entity;
	}

	public virtual async Task<(IEnumerable<ISubSection> created, IEnumerable<ISubSection> updated)>
		AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken)
		where TMessage : IDataMessage<TData>
		where TData : ISubSection
	{
		var dbEntities = await DbContext.Set<TSubSection>()
			.Where(x => message.Data.Select(y => y.Id).Contains(x.Id))
			.ToListAsync(cancellationToken);

		// Ids missing from the database become inserts. For example, with message ids {A, B} and
		// only B stored, A is created and B is mapped onto its loaded row.
		var entitiesToCreate = message.Data.Where(x => !dbEntities.Exists(y => x.Id == y.Id));

		var mappedEntitiesToCreate = Mapper.Map<IEnumerable<TSubSection>>(entitiesToCreate);
		var mappedEntitiesToUpdateList = new List<TSubSection>();
		foreach (var entityToUpdate in message.Data.Except(entitiesToCreate))
		{
			// Every item reaching this loop had a matching loaded id, so First finds a row.
			var dbEntity = dbEntities.First(s => s.Id == entityToUpdate.Id);
			Mapper.Map(entityToUpdate, dbEntity);
			mappedEntitiesToUpdateList.Add(dbEntity);
		}

		await DbContext.AddRangeAsync(mappedEntitiesToCreate, cancellationToken);

		await DbContext.SaveChangesAsync(cancellationToken);

		return (mappedEntitiesToCreate, mappedEntitiesToUpdateList);
	}

	public virtual async Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken)
	{
		var entity = await DbContext.Set<TSubSection>().WithSpecification(new SubSectionByIdSpec(id))
			.FirstOrDefaultAsync(cancellationToken);

		if (entity != null)
		{
			DbContext.Remove(entity);

			await DbContext.SaveChangesAsync(cancellationToken);
		}

		// Returns true even when no row had that id.
		return true;
	}

	public virtual async Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken)
	{
		var entities = await DbContext.Set<TSubSection>().WithSpecification(new SubSectionByIdSpec(ids))
			.ToListAsync(cancellationToken);

		// Ids with no row are skipped, and the result is true regardless.
		DbContext.RemoveRange(entities);

		await DbContext.SaveChangesAsync(cancellationToken);

		return true;
	}
}
