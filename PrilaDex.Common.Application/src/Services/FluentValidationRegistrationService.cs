/*
 * Scans an assembly for classes whose direct base type is AbstractValidator<T> and registers each
 * one in the Unity container as the implementation of IValidator<T>, so resolving IValidator<T>
 * yields that validator.
 */
using FluentValidation;
using PrilaDex.Common.Interfaces.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity;

namespace PrilaDex.Common.Application.Services
{
    public class FluentValidationRegistrationService : IFluentValidationRegistrationService
    {
        private readonly IUnityContainer unityContainer;

        public FluentValidationRegistrationService(IUnityContainer unityContainer)
        {
            this.unityContainer = unityContainer;
        }
        
        public void RegisterValidatorsFromAssembly(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException($"Assembly {assembly} not found");
            }

            // GetTypes throws ReflectionTypeLoadException when any type in the assembly can't be
            // loaded, and that exception is not caught.
            var types = assembly.GetTypes();
            var validators = GetValidators(types);
            RegisterValidators(validators);
        }

        private IEnumerable<Type> GetValidators(Type[] types)
        {
            // Only the immediate base type is checked, so a validator that derives from an
            // intermediate subclass of AbstractValidator<T> is not picked up.
            return types
                .Where(p => p.BaseType != null && p.BaseType.IsGenericType && p?.BaseType?.GetGenericTypeDefinition() == typeof(AbstractValidator<>));
        }

        private void RegisterValidators(IEnumerable<Type> validators)
        {
            foreach(var validator in validators)
            {
                var tType = validator.BaseType.GetGenericArguments().First();
                var validatorInterface = typeof(IValidator<>).MakeGenericType(tType);
                // The registration has no name, so if two validators target the same T, the later
                // registration replaces the earlier one.
                unityContainer.RegisterType(validatorInterface, validator);
            }
        }
    }
}
