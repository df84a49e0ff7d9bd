/*
 * Stand-in for the protection runtime's native library "Shield_nat" that Shield loads with
 * DllImport. It exports LoadNativeLibrary and loads no licence: the licence state keeps its
 * defaults, so the program runs unregistered and every registration is refused.
 */
void LoadNativeLibrary(const void *location)
{
	(void)location;
}
