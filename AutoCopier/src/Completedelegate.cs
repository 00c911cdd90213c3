/// <summary>
/// Completion callback signature that takes one boolean, vMoveOnly.
/// </summary>
public delegate void Completedelegate(bool vMoveOnly);
