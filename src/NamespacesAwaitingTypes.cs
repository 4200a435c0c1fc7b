// Namespaces that built files import (`using`) but whose types come in with other jobs, not yet built.
// Delete a line here once a type of that namespace is in the build.
