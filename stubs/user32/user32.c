/* Stand-in for the two Windows user32 calls in DetailFrm_Load (GetSystemMenu, InsertMenu).
   Mono looks for libuser32.so beside the exe. There is no system menu here: GetSystemMenu
   gives none and InsertMenu adds nothing. */
void *GetSystemMenu(void *hWnd, int bRevert) { return 0; }
int InsertMenu(void *hMenu, int wPosition, int wFlags, int wIDNewItem, const void *lpNewItem) { return 0; }
