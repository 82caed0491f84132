/*
 * The test checks the view model's registration in two steps without running any UI code. First it
 * reads the UI assembly's raw metadata and the IL of App.InitializeServices. It looks there for a
 * call instruction whose token is a MethodSpec of AddTransient with the view model as its single
 * generic argument. Then it loads the assembly into a MetadataLoadContext for inspection only and
 * builds the business-logic registrations. It asserts that some constructor of the view model
 * needs only types that were registered, matching them by full name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Core;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tormerex.Tests.Part001Startup
{
    /// <summary>
    /// The soffit-of-deck selected-anchor panel fetches its view model by type, whose name follows no convention
    /// ServiceConfigurator registers by: App.InitializeServices adds it. App derives from a WPF type, which does not
    /// load here, so its start-up code is read from the UI assembly's metadata.
    /// </summary>
    public class SelectedAnchorRegistrationTests
    {
        private const string SelectedAnchorViewModelSODM =
            "DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember.SelectedAnchor.SelectedAnchor.ViewModel.userControlSelectedAnchorViewModelSODM";

        [Fact]
        public void TheSoffitSelectedAnchorViewModelIsRegisteredAtStartUpAndResolvable()
        {
            string uiAssemblyPath = Path.Combine(AppContext.BaseDirectory, "BraterioDesignAssist.dll");
            using (var pe = new PEReader(File.OpenRead(uiAssemblyPath)))
            {
                MetadataReader metadata = pe.GetMetadataReader();
                // Single throws unless exactly one method named InitializeServices exists on a
                // type App in that namespace.
                MethodDefinition initializeServices = metadata.TypeDefinitions.Select(metadata.GetTypeDefinition)
                    .Where(type => metadata.GetString(type.Name) == "App" && metadata.GetString(type.Namespace) == "DALRONO.TORMEREX.UIPresentation")
                    .SelectMany(type => type.GetMethods()).Select(metadata.GetMethodDefinition)
                    .Single(method => metadata.GetString(method.Name) == "InitializeServices");
                // The method body is located through its relative virtual address. GetILBytes
                // returns the raw instruction stream scanned below.
                byte[] il = pe.GetMethodBody(initializeServices.RelativeVirtualAddress).GetILBytes();

                // The AddTransient<T> instantiations whose T is the view model, and a call of one of them in App.InitializeServices.
                var addTransientOfViewModel = Enumerable.Range(1, metadata.GetTableRowCount(TableIndex.MethodSpec))
                    .Select(row => MetadataTokens.MethodSpecificationHandle(row))
                    .Where(handle =>
                    {
                        MethodSpecification spec = metadata.GetMethodSpecification(handle);
                        // Only member references qualify, meaning methods defined outside the UI
                        // assembly, and only if they are named AddTransient.
                        if (spec.Method.Kind != HandleKind.MemberReference || metadata.GetString(metadata.GetMemberReference((MemberReferenceHandle)spec.Method).Name) != "AddTransient")
                        {
                            return false;
                        }
                        BlobReader signature = metadata.GetBlobReader(spec.Signature);
                        // After the header, the instantiation blob holds the generic argument
                        // count and then each argument. Exactly one argument is required, and it
                        // must be a plain class or value type, not a generic instance or other
                        // form.
                        signature.ReadSignatureHeader();
                        if (signature.ReadCompressedInteger() != 1 || signature.ReadSignatureTypeCode() != SignatureTypeCode.TypeHandle)
                        {
                            return false;
                        }
                        EntityHandle argument = signature.ReadTypeHandle();
                        // The view model is defined in the UI assembly itself, so its handle must
                        // be a TypeDefinition. Type references into other assemblies are rejected.
                        if (argument.Kind != HandleKind.TypeDefinition)
                        {
                            return false;
                        }
                        TypeDefinition type = metadata.GetTypeDefinition((TypeDefinitionHandle)argument);
                        return metadata.GetString(type.Namespace) + "." + metadata.GetString(type.Name) == SelectedAnchorViewModelSODM;
                    })
                    .Select(handle => BitConverter.GetBytes(MetadataTokens.GetToken(handle)));
                // 0x28 is the call opcode, followed by a 4-byte token. For example, MethodSpec row
                // 3 has token 0x2B000003 and appears as 28 03 00 00 2B. Positions run up to
                // il.Length - 5 so the whole token fits, and a body shorter than four bytes makes
                // Enumerable.Range throw.
                bool called(byte[] token) => Enumerable.Range(0, il.Length - 4).Any(i => il[i] == 0x28 && il.Skip(i + 1).Take(4).SequenceEqual(token));
                // This passes when at least one of the matching instantiations is called.
                Assert.Contains(addTransientOfViewModel, called);
            }

            // The provider builds it through its constructor, whose parameters start-up registers.
            var references = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "WindowsDesktopRef"), "*.dll")
                .Concat(Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                .Concat(Directory.GetFiles(Path.GetDirectoryName(typeof(object).Assembly.Location), "*.dll"))
                .GroupBy(Path.GetFileName).Select(g => g.First());
            // Types here can be inspected but not executed, so App's WPF base types only need to
            // resolve, not load.
            using var metadataContext = new MetadataLoadContext(new PathAssemblyResolver(references));
            Type viewModel = metadataContext.LoadFromAssemblyPath(uiAssemblyPath).GetType(SelectedAnchorViewModelSODM, true);
            var services = new ServiceCollection();
            services.ConfigureBusinessLogicServices();
            // The provider is disposed at once; the assertion inspects only the collection passed
            // in as additionalServices.
            ServiceConfigurator.BuildServiceProvider(additionalServices: services).Dispose();
            // Types from the inspection context are never equal to runtime types, so they are
            // matched by FullName. A constructor without parameters passes trivially, since All
            // over an empty list is true.
            Assert.Contains(viewModel.GetConstructors(), constructor => constructor.GetParameters()
                .All(parameter => services.Any(service => service.ServiceType.FullName == parameter.ParameterType.FullName)));
        }
    }
}
