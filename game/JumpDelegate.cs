/// <summary>
/// Signature for callbacks that take no arguments and return nothing; several can be combined.
/// </summary>
public delegate void JumpDelegate();
