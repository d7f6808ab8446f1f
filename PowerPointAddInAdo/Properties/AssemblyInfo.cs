using System.Runtime.CompilerServices;

// The tests press the ribbon's (internal) controls as a user does.
[assembly: InternalsVisibleTo("AdoMath.Tests")]
