// A small stand-in for the NuGet System.Threading.Tasks.Extensions assembly, used when PFXiConfig runs on
// Mono (which has no facade for it). The NuGet copy defines its own ValueTask types, while Mono's mscorlib
// already has them; code that meets both (Npgsql adapting Mono's System.Data, for instance, on the first
// async query) then fails with "Expression of type ValueTask`1 cannot be used for return type ValueTask`1".
// This assembly has the same name and version as the NuGet one but defines nothing: it forwards every type
// to mscorlib, so there is only one ValueTask. It is compiled with Mono's mcs against Mono's own mscorlib by
// ValueTaskFacade.targets and replaces the NuGet copy in the output folder. It is not signed; Mono loads it
// for references that carry the NuGet public key token.
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;

[assembly: AssemblyVersion("4.2.0.1")]
[assembly: AssemblyTitle("System.Threading.Tasks.Extensions (forwards to mscorlib)")]

[assembly: TypeForwardedTo(typeof(ValueTask))]
[assembly: TypeForwardedTo(typeof(ValueTask<>))]
[assembly: TypeForwardedTo(typeof(IValueTaskSource))]
[assembly: TypeForwardedTo(typeof(IValueTaskSource<>))]
[assembly: TypeForwardedTo(typeof(ValueTaskSourceStatus))]
[assembly: TypeForwardedTo(typeof(ValueTaskSourceOnCompletedFlags))]
[assembly: TypeForwardedTo(typeof(AsyncMethodBuilderAttribute))]
[assembly: TypeForwardedTo(typeof(AsyncValueTaskMethodBuilder))]
[assembly: TypeForwardedTo(typeof(AsyncValueTaskMethodBuilder<>))]
[assembly: TypeForwardedTo(typeof(ConfiguredValueTaskAwaitable))]
[assembly: TypeForwardedTo(typeof(ConfiguredValueTaskAwaitable<>))]
[assembly: TypeForwardedTo(typeof(ValueTaskAwaiter))]
[assembly: TypeForwardedTo(typeof(ValueTaskAwaiter<>))]
