// Assembly attributes of the plug-in stand-ins: the tests may reach their internal hooks.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ZombieKiller.Tests")]
