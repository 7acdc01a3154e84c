/*
 * Builds, on each load, an HTML page of the pupil's marks from the card and hands it to the view
 * to show. The page is kept so that the view's Print event prints exactly the page last loaded. A
 * null card, or one with no mark history, gives a page with an empty body.
 */
using System.Linq;
using System.Net;
using System.Text;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.StudentCard;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.Lkarta.Education
{
    /// <summary>
    /// Shows the pupil's marks history, one table a class year, and prints it.
    /// </summary>
    public class EducationViewPresenter : Document
    {
        private readonly IEducationView view;
        /// <summary>
        /// The last page built; the Print handler sends it back to the view.
        /// </summary>
        private string html;

        public IIconService IconService { private get; set; }

        public EducationViewPresenter(IEducationView view)
        {
            this.view = view;
            view.Print += () => view.PrintData(html);
        }

        public override string Title
        {
            get { return "Обучение"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            var card = (DtoStudentCard) obj;
            view.PrintIcon = IconService.GetBitmap("PrintIcon");
            var page = new StringBuilder("<html><head><meta charset='utf-8'></head><body>");
            if (card != null && card.MarkHistory != null)
            {
                // GroupBy keeps the groups in the order their class types first appear in the
                // history, so the tables follow that order rather than a sorted one.
                foreach (var year in card.MarkHistory.GroupBy(m => m.ClassType))
                {
                    page.AppendFormat("<h3>{0}</h3><table border='1' cellspacing='0'>", WebUtility.HtmlEncode(year.Key.GetClassText()));
                    page.Append("<tr><th>Предмет</th><th>1</th><th>2</th><th>3</th><th>4</th><th>Год</th><th>Экзамен</th><th>Итог</th></tr>");
                    foreach (var mark in year)
                    {
                        page.Append("<tr>");
                        // These eight cells must stay in step with the eight headings above, with
                        // Ch1 to Ch4 under the columns 1 to 4. Encoding keeps a '<' in a subject
                        // name as text.
                        foreach (var cell in new[] { mark.Subject, mark.Ch1, mark.Ch2, mark.Ch3, mark.Ch4, mark.Year, mark.Exam, mark.Final })
                        {
                            page.AppendFormat("<td>{0}</td>", WebUtility.HtmlEncode(cell));
                        }
                        page.Append("</tr>");
                    }
                    page.Append("</table>");
                }
            }
            page.Append("</body></html>");
            html = page.ToString();
            view.Html = html;
        }
    }
}
