/*
 * Page model for a sync data page, with no members beyond FreshBasePageModel.
 */
using FreshMvvm;

namespace Torretec.Common.FormBuilder.PageModels
{
    public class SyncDataPageModel : FreshBasePageModel
    {
    }
}
