/*
 * Configures the base list controller for rules: a rule business controller, RuleModel objects,
 * and Rule.xml as the search configuration.
 */
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.DataMapper;

namespace TVAMS.PresentationServices.UIController
{
    class UIRuleListCtrl : UIListCtrl
    {
        public UIRuleListCtrl()
        {
            _uCCtrl = new UCManageRuleCtrl();
            _type = typeof(RuleModel);
            _searchConfigFile = "Rule.xml";
        }
    }
}
