/*
 * Declares an empty sealed record deriving from IsUpCommand, with no members of its own.
 */
using dalrimex.Bus.Saga.Contracts;

namespace dalrimex.CustomField.Core;

public sealed record CustomFieldIsUp : IsUpCommand;
