/*
 * Switches every registered mock API between test scenarios. Mock APIs add themselves to the list
 * when they are constructed. Apply uses reflection to find the private Apply overload whose single
 * parameter has exactly the scenario's static type, then runs it. Each overload either replaces
 * the State that all the APIs share, changes that shared State once, or sets each API's
 * ResultStatusOverride.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.MockApi.Accounts;
using Lanmerix.Mobile.MockApi.Scenarios;

namespace Lanmerix.Mobile.MockApi
{
	public class ScenarioApplier : IScenarioApplier
	{
        /// <summary>
        /// Nothing removes entries, so an API registered twice is updated twice.
        /// </summary>
        private readonly List<MockApi> apis = new List<MockApi>();

        public void RegisterMockApi<T>(T api) where T : MockApi
		{
            apis.Add(api);
		}

		public void Apply<T>(T scenario) where T : Scenario
		{
			// Dispatch uses the compile-time T, not the runtime type. Apply<Scenario>(new
			// DefaultScenario()) looks for a Scenario parameter, finds none and throws.
			var applyMethod = GetApplyMethod<T>();
			applyMethod.Invoke(this, new[] { scenario });
		}

		/// <summary>
		/// Only reflection reaches these private overloads, so changing a parameter type breaks
		/// dispatch. All APIs get one shared MockAccount1 instance, and any obsolete, error or
		/// maintenance override is cleared.
		/// </summary>
		private void Apply(DefaultScenario scenario)
		{
			var mockAccount = new MockAccount1();

            foreach (var api in apis)
            {
                api.State = mockAccount;
                api.ResultStatusOverride = null;
            }
		}

        private void Apply(AppIsObsolete scenario)
        {
            foreach (var api in apis)
            {
                api.ResultStatusOverride = ResultStatus.AppIsObsolete;
            }
        }

        private void Apply(ExistingPdp scenario)
        {
            // Adds to the current state's list, so applying this twice schedules two payments. The
            // APIs share one state, so each state is changed once.
            foreach (var state in apis.Select(api => api.State).Distinct())
            {
                // AddMonths(1) clamps to the last day of the month when the day doesn't exist.
                state.PostDatedPayment.Response.Add(new PaymentPostDated
                {
                    Amount = 5000,
                    Date = DateTime.Today.AddMonths(1)
                });
            }
        }

        private void Apply(GlobalServerError scenario)
        {
            foreach (var api in apis)
            {
                api.ResultStatusOverride = ResultStatus.UnknownFailure;
            }
        }

        private void Apply(HasRegisteredPaymentCard scenario)
        {
            // The cast expects PaymentCards.Response to be a List; any other collection type
            // throws InvalidCastException.
            foreach (var state in apis.Select(api => api.State).Distinct())
            {
                // Mutates the shared state once, however many APIs share it.
                ((List<RegisteredPaymentCard>)state.PaymentCards.Response).Add(new RegisteredPaymentCard
                {
                    CardDigits = "1234",
                    ExpiryMonth = "01",
                    ExpiryYear = "25"
                });
            }
        }

        private void Apply(UnderMaintenance scenario)
        {
            foreach (var api in apis)
            {
                api.ResultStatusOverride = ResultStatus.Maintenance;
            }
        }

		private void Apply(SetMockAccount scenario)
		{
            // Single throws unless exactly one MockLanmerixApi has been registered.
            var api = apis.OfType<MockLanmerixApi>().Single();
			// The new account keeps the login from the MockLanmerixApi's state, or gets a fresh
			// LoginDetails when that state or its login is null. Overrides are left unchanged.
			var mockAccount = GetMockAccount(scenario.Account, api.State?.Login?.Response);
            foreach (var item in apis)
            {
                item.State = mockAccount;
            }
		}

		private static ApiState GetMockAccount(int account, LoginDetails loginDetails = null)
		{
			var login = ApiState.Success(loginDetails ?? new LoginDetails());

			// For example, 3 gives a MockAccount3 whose Login wraps the details in
			// ApiState.Success, while 0 or 11 throws ArgumentOutOfRangeException.
			return account switch
			{
				1 => new MockAccount1() { Login = login },
				2 => new MockAccount2() { Login = login },
				3 => new MockAccount3() { Login = login },
				4 => new MockAccount4() { Login = login },
				5 => new MockAccount5() { Login = login },
				6 => new MockAccount6() { Login = login },
				7 => new MockAccount7() { Login = login },
				8 => new MockAccount8() { Login = login },
				9 => new MockAccount9() { Login = login },
				10 => new MockAccount10() { Login = login },
				_ => throw new ArgumentOutOfRangeException(nameof(account))
			};
		}

		private MethodInfo GetApplyMethod<T>()
		{
			// Only non-public instance methods with one parameter of exactly type T qualify. This
			// excludes the public Apply<T> and the static GetMockAccount.
			var methods = GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
				.Select(methodInfo => new { methodInfo, parameters = methodInfo.GetParameters() })
				.Where(b => b.parameters.Length == 1 && b.parameters[0].ParameterType == typeof(T))
				.Select(b => b.methodInfo);
			if (!methods.Any())
            {
                throw new Exception($"Couldn't find Apply method for scenario '{typeof(T)}'");
            }

            if (methods.Count() > 1)
            {
                throw new Exception($"More than one potential Apply method for scenario '{typeof(T)}'");
            }

			return methods.Single();
		}
	}
}
