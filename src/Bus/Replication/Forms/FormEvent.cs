/*
 * Defines the replicated form events and the bus consumers that apply them. Created and Updated
 * carry the full form record and implement IForm, so their consumers hand the message itself to
 * the consumer service's AddOrUpdateAsync. Deleted carries only identifiers, and its consumer
 * calls RemoveAsync with the Id. Each consumer passes its work to MessageConsumerBase.Consume as a
 * delegate and forwards the message's cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using dalrimex.CustomField.Core.Domain.Forms;
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga.Services;
using MassTransit;

namespace dalrimex.CustomField.Core.Bus.Replication.Forms;

public static class FormEvent
{
    /// <summary>
    /// Created and Updated declare the same members, so both events reach the service through the
    /// same upsert call.
    /// </summary>
    public record Created : IForm
    {
        public Guid Id { get; set; }
        public Guid OperationId { get; set; }
        public Scope Scope { get; set; }
        public string Label { get; set; } = string.Empty;
        public string Key { get; set; } = string.Empty;
        public ushort Order { get; set; }
        public string? DisplayConfiguration { get; set; }
        public string? ExternalReference { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Although nullable, LastModifiedBy starts as an empty string, so it is null only when a
        /// sender sets it to null.
        /// </summary>
        public string? LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    public record Updated : IForm
    {
        public Guid Id { get; set; }
        public Guid OperationId { get; set; }
        public Scope Scope { get; set; }
        public string Label { get; set; } = string.Empty;
        public string Key { get; set; } = string.Empty;
        public ushort Order { get; set; }
        public string? DisplayConfiguration { get; set; }
        public string? ExternalReference { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string? LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Deleted does not implement IForm, because its consumer needs only the Id rather than a form
    /// record.
    /// </summary>
    public record Deleted
    {
        public Guid Id { get; set; }
        public Guid OperationId { get; set; }
    }
}

public static class FormEventConsumerBase
{
    public class Created : MessageConsumerBase<FormEvent.Created, IForm>
    {
        private readonly IFormConsumerService _consumerService;
        
        public Created(SagaBusContext sagaBusContext, IFormConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        public override Task<IForm?> Consume(ConsumeContext<FormEvent.Created> context)
        {
            // No mapping step is needed here, because Created already implements the IForm that
            // AddOrUpdateAsync takes.
            return base.Consume(context, ctx => _consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
        }
    }

    public class Updated : MessageConsumerBase<FormEvent.Updated, IForm>
    {
        private readonly IFormConsumerService _consumerService;
        
        public Updated(SagaBusContext sagaBusContext, IFormConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        public override Task<IForm?> Consume(ConsumeContext<FormEvent.Updated> context)
        {
            return base.Consume(context, ctx => _consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
        }
    }

    public class Deleted : MessageConsumerBase<FormEvent.Deleted, bool>
    {
        private readonly IFormConsumerService _consumerService;
        
        public Deleted(SagaBusContext sagaBusContext, IFormConsumerService consumerService) : base(sagaBusContext)
        {
            _consumerService = consumerService;
        }

        public override Task<bool> Consume(ConsumeContext<FormEvent.Deleted> context)
        {
            // Only the Id reaches RemoveAsync, and OperationId is not forwarded, so this
            // consumer's result is a bool rather than a form.
            return base.Consume(context, ctx => _consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken));
        }
    }
}
