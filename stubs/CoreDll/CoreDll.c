/* Stand-in for the phone OS's CoreDll.DLL: only ImmSetOpenStatus, the input-method switch that
   OmLauSetting calls when the number box gains or loses focus. There is no input method to switch
   here, so it does nothing and reports success. */
int ImmSetOpenStatus(void *hIMC, int fOpen)
{
    return 1;
}
