/*
 * Declares a mock result contract exposing a delay in seconds, and an interface that applies
 * scenarios and registers mock APIs.
 */
#nullable enable annotations
using Lanmerix.Mobile.MockApi.Scenarios;

namespace Lanmerix.Mobile.MockApi;

internal interface IMockApiResult
{
    int DelaySeconds { get; }
}

public interface IScenarioApplier
{
    void Apply<T>(T scenario) where T : Scenario;

    void RegisterMockApi<T>(T api) where T : MockApi;
}
