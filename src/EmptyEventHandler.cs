/// <summary>
/// Delegate signatures for events carrying no value, a bool, an int or a float.
/// </summary>
public delegate void EmptyEventHandler();
public delegate void BoolEventHandler(bool isTrue);
public delegate void IntEventHandler(int value);
public delegate void FloatEventHandler(float value);
