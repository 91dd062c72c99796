/*
 * Shows a non-cancelable dialog with a loading layout while background work runs. Each Show
 * creates a new dialog from the single builder and replaces the dialog that Hide and Dismiss act
 * on. Hide posts to the UI thread, so worker threads may call it, but the context must be an
 * Activity or the cast fails and the error is ignored. Dismiss runs on the calling thread.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace LorlaNex.Activities
{
    public class ProgressScreen
    {
        AlertDialog.Builder builder;
        AlertDialog dialog;
        Context LocalContext;

        public ProgressScreen(Context context)
        {
            LocalContext = context;
            builder = new AlertDialog.Builder(context);
        }

        public void Show(string title, string message)
        {
            Android.Views.LayoutInflater inflater = Android.Views.LayoutInflater.From(LocalContext);

            builder.SetMessage(message);
            builder.SetTitle(title);
            builder.SetCancelable(false);
            builder.SetView(inflater.Inflate(Resource.Layout.layout_loading_dialog, null));

            dialog = builder.Create();
            dialog.Show();
        }

        public void Hide()
        {
            try
            {
                ((Activity)LocalContext).RunOnUiThread(() => dialog.Hide());
            }
            catch
            {

            }
        }

        public void Dismiss()
        {
            try
            {
                dialog.Dismiss();
            }
            catch
            {

            }
        }
    }
}
