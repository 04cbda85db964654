// The suite's tests (tests/Suite.Tests) reach the program's internal classes, such as EventManager.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Suite.Tests")]
