namespace AyaNovaOL
{
  using System;
  using System.Reflection;

  /// <summary>
  /// Loads an assembly packed into the manifest resources of the executing assembly and resolves resources from it.
  /// </summary>
  internal class ObfusticationAssemblyResolverInitializer
  {
      /// <summary>
      /// Holds the assembly loaded from the packed resource, or null when no resource matched.
      /// </summary>
      private static readonly Assembly s_assemblyCache;

      /// <summary>
      /// Runs once, before the first use of this class, so the packed assembly is loaded at most
      /// once per application domain.
      /// </summary>
      static ObfusticationAssemblyResolverInitializer()
      {
          Assembly resourceAssembly = s_assemblyCache;

          if (resourceAssembly == null)
          {
              var executingAssembly = Assembly.GetExecutingAssembly();
              var executingAssemblyFullName = executingAssembly.GetName().Name;
              foreach (var assemblyName in executingAssembly.GetManifestResourceNames())
              {
                  // The resource name must equal the assembly's simple name exactly; only the
                  // first match is loaded.
                  if (executingAssemblyFullName != assemblyName) continue;
                  // if found resource, unpack to byte[]
                  var readStream = executingAssembly.GetManifestResourceStream(executingAssemblyFullName);
                  var resourceBytes = ResourceDecompressor.Decompress(readStream);
                  
                  // load byte[] as assembly
                  s_assemblyCache = Assembly.Load(resourceBytes);
                  return;
              }
          }
      }

      // registers the resource resolver with the current application domain
      internal static void Initialize()
      {
          // Each call adds another subscription, so call this once.
          AppDomain.CurrentDomain.ResourceResolve += AssemblyResolver;
      }

      /// <summary>
      /// Returns the packed assembly when it holds a resource with the requested name.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="args">The <see cref="ResolveEventArgs"/> instance containing the event data.</param>
      /// <returns>System.Reflection.Assembly.</returns>
      private static Assembly AssemblyResolver(object sender, ResolveEventArgs args)
      {
          var resourceAssembly = s_assemblyCache;

          if (resourceAssembly != null)
          {
              var assemblyFileName = resourceAssembly.GetManifestResourceNames();
              foreach (var fileName in assemblyFileName)
              {
                  // if resolver cannot find the resource, return null so other resolvers can be used
                  if (fileName != args.Name) continue;
                  return resourceAssembly;
              }

              // Returning null lets other ResourceResolve handlers try the name.
              return null;
          }

          // Reached only when nothing was loaded, so this returns null.
          return s_assemblyCache;
      }
  }
}
