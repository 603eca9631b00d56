/// <summary>
/// Control flags for one bike; IDMoto sets them when Id is 0.
/// </summary>
[System.Serializable]
public class InputMoto {
public bool Acel;
public bool Frenar;
public bool Der;
public bool Izq;
}
