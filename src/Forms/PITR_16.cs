/*
 * Declares an empty form type whose behavior all comes from FormBase.
 */
using BrineNor.eDek.FormLib;

namespace BrineNor.eDek.FormLib.Forms
{
    class PITR_16 : FormBase
    {
    }
}
