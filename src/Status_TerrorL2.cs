/// <summary>
/// The Terror L2 enemy takes damage by the rules of status_withOutMecanim.
/// </summary>
public class Status_TerrorL2 : status_withOutMecanim {
}
