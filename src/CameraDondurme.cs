/*
 * Button handlers that turn this object about its local y axis in opposite pairs, so each Geri
 * call undoes its partner. Every handler sets SesKod.ButtonClicSes. The tutorial pair also set
 * Tutorial.basla or Tutorial.kapat, which Tutorial.Update consumes on the next frame.
 */
using UnityEngine;

public class CameraDondurme : MonoBehaviour
{
    public void DondurInfo()
    { SesKod.ButtonClicSes = true; transform.Rotate(new Vector3(0f, -90f, 0f)); }
    public void GeriDondurInfo()
    {SesKod.ButtonClicSes = true; transform.Rotate(new Vector3(0f, 90f, 0f)); }

    public void DondurTutorialInfo()
    {SesKod.ButtonClicSes = true; Tutorial.basla = true;  transform.Rotate(new Vector3(0f, 90f, 0f)); }
    public void GeriDondurTutorialInfo()
    {SesKod.ButtonClicSes = true; Tutorial.kapat = true; transform.Rotate(new Vector3(0f, -90f, 0f)); }

    public void dondurlevel()
    {SesKod.ButtonClicSes = true; Tutorial.kapat = true; transform.Rotate(new Vector3(0f, 180f, 0f)); }
    public void GeriDondurlevel()
    {SesKod.ButtonClicSes = true; Tutorial.kapat = true; transform.Rotate(new Vector3(0f, -180f, 0f)); }
}
