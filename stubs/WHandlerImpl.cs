// Stand-in for a plug-in type that News holds in a field and never calls.
public class WHandlerImpl { }
